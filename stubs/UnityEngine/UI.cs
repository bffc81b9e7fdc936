// Stand-in for the Unity engine: the UI components (Text, Image, Button, Slider), the pointer events, GUI and Gizmos
// (which draw nothing), sign-in and leaderboards (Social: never signed in) and Unity Ads (which log the call).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static void Box(Rect position, string text) { }
    }
    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            // Tests a rect of sizeDelta × lossyScale centred on rect.position, ignoring pivot,
            // rotation and cam. Unity uses the pivot and, for a camera canvas, projects the point
            // through the camera.
            Vector3 p = rect.position;
            return new Rect(p.x - rect.sizeDelta.x * rect.lossyScale.x / 2, p.y - rect.sizeDelta.y * rect.lossyScale.y / 2,
                rect.sizeDelta.x * rect.lossyScale.x, rect.sizeDelta.y * rect.lossyScale.y).Contains(screenPoint);
        }
    }

    public static class Social
    {
        public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.Impl.LocalUser();
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine($"social: report score {score} to {board}: not signed in");
            callback?.Invoke(false);
        }
    }

    namespace SocialPlatforms
    {
        public interface ILocalUser { bool authenticated { get; } }
        namespace Impl
        {
            public class LocalUser : ILocalUser
            {
                public bool authenticated => false;
            }
        }
    }

    namespace Advertisements
    {
        public static class Advertisement
        {
            public static void Show() => Console.WriteLine("ads: unity ads show");
        }
    }

    namespace Events
    {
        [Serializable]
        public class UnityEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action a) => listeners.Add(a);
            public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
        }
        [Serializable]
        public class UnityEvent<T>
        {
            readonly List<Action<T>> listeners = new List<Action<T>>();
            public void AddListener(Action<T> a) => listeners.Add(a);
            public void Invoke(T v) { foreach (Action<T> a in listeners.ToArray()) a(v); }
        }
    }

    namespace EventSystems
    {
        public class PointerEventData
        {
            public Vector2 position, delta;
            public int pointerId;
            public Camera pressEventCamera;
            public GameObject pointerPress;
        }
        public interface IEventSystemHandler { }
        public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
        public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
        public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
        public class UIBehaviour : MonoBehaviour { }
    }

    namespace UI
    {
        public class Graphic : EventSystems.UIBehaviour
        {
            public Color color = Color.white;
        }
        public class Text : Graphic
        {
            public string text = "";
            public int fontSize = 14;
        }
        public class Image : Graphic
        {
            float fill = 1;
            public Sprite sprite;
            public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
            public void SetNativeSize() { }
        }
        public class Selectable : EventSystems.UIBehaviour
        {
            public bool interactable = true;
            public void Select() { }
        }
        public class Button : Selectable
        {
            [Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
            public ButtonClickedEvent onClick = new ButtonClickedEvent();
        }
        public class Slider : Selectable
        {
            [Serializable] public class SliderEvent : Events.UnityEvent<float> { }
            float current;
            public float minValue, maxValue = 1;
            public SliderEvent onValueChanged = new SliderEvent();
            public float value
            {
                get => current;
                set { float v = Mathf.Clamp(value, minValue, maxValue); if (v != current) { current = v; onValueChanged.Invoke(v); } }
            }
        }
    }
}
