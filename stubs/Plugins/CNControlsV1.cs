// Stand-in for the CN Controls asset (v1): CNAbstractController reads a finger's drag into its Horizontal and
// Vertical axes and tells FingerTouchedEvent's listeners when a finger goes down; CNJoystick is that control with
// Enable/Disable; CameraFollowExample is the asset's example camera, whose members no script calls.
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class CNAbstractController : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float DragRadius = 50f;
    public event Action<CNAbstractController> FingerTouchedEvent;
    Vector2 pressedAt, drag;
    bool touched;

    /// <summary>The drag (within the unit circle) while a finger is down; else the engine's input axis.</summary>
    public float GetAxis(string axisName)
    {
        if (!enabled) return 0;
        if (!touched) return Input.GetAxis(axisName);
        return axisName == "Horizontal" ? drag.x : axisName == "Vertical" ? drag.y : 0;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (!enabled) return;
        touched = true;
        pressedAt = eventData.position;
        drag = Vector2.zero;
        FingerTouchedEvent?.Invoke(this);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!touched) return;
        drag = (eventData.position - pressedAt) / DragRadius;
        if (drag.magnitude > 1) drag = drag / drag.magnitude;
    }

    public void OnPointerUp(PointerEventData eventData) => Release();

    protected void Release()
    {
        touched = false;
        drag = Vector2.zero;
    }
}

public class CNJoystick : CNAbstractController
{
    public void Enable() => enabled = true;

    public void Disable()
    {
        enabled = false;
        Release();
    }
}

public class CameraFollowExample : MonoBehaviour
{
}
