/*
 * Passes each pointer press to every DpadAxis whose rectangle contains the touch point, and sends
 * each release to all axes, which decide by pointer id whether to let go.
 */
using UnityEngine;
using UnityEngine.EventSystems;


namespace CnControls {
	public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
		
		public DpadAxis[] DpadAxis;
		
		public Camera CurrentEventCamera { get; set; }
		
		public void OnPointerDown (PointerEventData eventData) {
			// Keeps the previous camera when the event supplies none, so later hit tests still
			// have a camera.
			CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;
			
			foreach (var dpadAxis in DpadAxis) {
				if (RectTransformUtility.RectangleContainsScreenPoint (dpadAxis.RectTransform, eventData.position, CurrentEventCamera))
					dpadAxis.Press (eventData.position, CurrentEventCamera, eventData.pointerId);
			}
		}
		
		public void OnPointerUp (PointerEventData eventData) {
			foreach (var dpadAxis in DpadAxis)
				dpadAxis.TryRelease (eventData.pointerId);
		}
	}
}
