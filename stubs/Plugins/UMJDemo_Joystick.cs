// Stand-in for the mobile-joystick asset's demo joystick: while a finger drags, JSK_Direction is its offset in
// pixels from where it went down (kept within Radius) and JSK_TouchForce that offset's length; both are 0 at rest.
using UnityEngine;
using UnityEngine.EventSystems;

public class UMJDemo_Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public float Radius = 100f;
    public Vector2 JSK_Direction;
    public float JSK_TouchForce;
    Vector2 pressedAt;

    public void OnPointerDown(PointerEventData eventData) => pressedAt = eventData.position;

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 offset = eventData.position - pressedAt;
        if (offset.magnitude > Radius) offset = offset * (Radius / offset.magnitude);
        JSK_Direction = offset;
        JSK_TouchForce = offset.magnitude;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        JSK_Direction = Vector2.zero;
        JSK_TouchForce = 0;
    }
}
