// Stand-in for the CnControls joystick asset (v2; its Dpad, SensitiveJoystick and VirtualAxis sit in src/CnControls):
// CnInputManager keeps the virtual axes registered by name, SimpleJoystick and DpadAxis register theirs while
// enabled and move them from pointer presses and drags.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, List<VirtualAxis>> axes = new Dictionary<string, List<VirtualAxis>>();

        public static void RegisterVirtualAxis(VirtualAxis axis)
        {
            if (!axes.TryGetValue(axis.Name, out List<VirtualAxis> list)) axes[axis.Name] = list = new List<VirtualAxis>();
            list.Add(axis);
        }

        public static void UnregisterVirtualAxis(VirtualAxis axis)
        {
            if (axes.TryGetValue(axis.Name, out List<VirtualAxis> list)) list.Remove(axis);
        }

        /// <summary>The value of the first registered axis of that name that is moved; else the engine's input axis.</summary>
        public static float GetAxis(string axisName)
        {
            if (axes.TryGetValue(axisName, out List<VirtualAxis> list))
                foreach (VirtualAxis axis in list)
                    if (axis.Value != 0) return axis.Value;
            return Input.GetAxis(axisName);
        }
    }

    /// <summary>A joystick: the drag from where the finger went down, divided by MovementRange and kept within the unit circle, sets its two axes.</summary>
    public class SimpleJoystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        public float MovementRange = 50f;
        public string HorizontalAxisName = "Horizontal";
        public string VerticalAxisName = "Vertical";
        public VirtualAxis HorizintalAxis, VerticalAxis;
        Vector2 pressedAt;

        void OnEnable()
        {
            HorizintalAxis = new VirtualAxis(HorizontalAxisName);
            VerticalAxis = new VirtualAxis(VerticalAxisName);
            CnInputManager.RegisterVirtualAxis(HorizintalAxis);
            CnInputManager.RegisterVirtualAxis(VerticalAxis);
        }

        void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(HorizintalAxis);
            CnInputManager.UnregisterVirtualAxis(VerticalAxis);
        }

        public void OnPointerDown(PointerEventData eventData) => pressedAt = eventData.position;

        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 offset = (eventData.position - pressedAt) / MovementRange;
            if (offset.magnitude > 1) offset = offset / offset.magnitude;
            HorizintalAxis.Value = offset.x;
            VerticalAxis.Value = offset.y;
        }

        public void OnPointerUp(PointerEventData eventData) => HorizintalAxis.Value = VerticalAxis.Value = 0;
    }

    /// <summary>One direction of a Dpad: while pressed, its named axis holds AxisMultiplier (e.g. 1 or -1).</summary>
    public class DpadAxis : MonoBehaviour
    {
        public string AxisName = "Horizontal";
        public float AxisMultiplier = 1f;
        VirtualAxis axis;
        int pressedBy;
        bool pressed;

        public RectTransform RectTransform => transform as RectTransform;

        void OnEnable()
        {
            axis = new VirtualAxis(AxisName);
            CnInputManager.RegisterVirtualAxis(axis);
        }

        void OnDisable()
        {
            pressed = false;
            CnInputManager.UnregisterVirtualAxis(axis);
        }

        public void Press(Vector2 screenPoint, Camera eventCamera, int pointerId)
        {
            axis.Value = AxisMultiplier;
            pressedBy = pointerId;
            pressed = true;
        }

        public void TryRelease(int pointerId)
        {
            if (!pressed || pointerId != pressedBy) return;
            axis.Value = 0;
            pressed = false;
        }
    }
}
