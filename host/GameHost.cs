// The host: plays the Unity player's part. It builds scenes and assets on request, runs the frame loop at a fixed
// step and carries out the commands (load, wait, click, send, touch, axis, key, prefs, show, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace Host
{
    public class GameHost
    {
        public const float Step = 1f / 30;
        public const string FirstScene = "Menu";
        readonly TextWriter output;
        public bool Quit { get; private set; }

        /// <summary>A fresh player: no objects, the clock at zero, scenes and assets from Scenes.cs.</summary>
        public GameHost(TextWriter output = null)
        {
            this.output = output ?? Console.Out;
            EngineLoop.Reset();
            EngineLoop.SceneBuilder = Scenes.Build;
            Resources.Provider = Scenes.Asset;
        }

        /// <summary>Starts as the player starts: the first scene, run for a second so that it is up before the first command.</summary>
        public GameHost Start()
        {
            Load(FirstScene);
            Wait(1);
            return this;
        }

        public void Load(string scene)
        {
            EngineLoop.LoadSceneNow(scene);
            EngineLoop.Step(Step);
        }

        public void Wait(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += Step) EngineLoop.Step(Step);
        }

        /// <summary>An object by name, active or not; a path "a/b" names a child; "name[2]" the third of that name.</summary>
        public static GameObject Find(string name)
        {
            int index = 0, bracket = name.LastIndexOf('[');
            if (name.EndsWith("]") && bracket > 0 && int.TryParse(name.Substring(bracket + 1, name.Length - bracket - 2), out index))
                name = name.Substring(0, bracket);
            string[] parts = name.Split('/');
            GameObject found = EngineLoop.Objects().Where(g => g.name == parts[0])
                .Select(g => parts.Length == 1 ? g.transform : g.transform.Find(string.Join("/", parts.Skip(1))))
                .Where(t => t != null).Select(t => t.gameObject).Distinct().Skip(index).FirstOrDefault();
            return found ?? throw new ArgumentException($"no object named {name}");
        }

        /// <summary>A UI button's call, pressed on the named object, which the player must see: active, and, if it is a Button,
        /// interactable. The named method, public or private, of the first script that has it on the object, else on its
        /// nearest parent (a screen's button calls its screen's script).</summary>
        public void Click(string target, string method, string arg = null)
        {
            GameObject go = Shown(target, "it can't be pressed");
            if (go.GetComponent<UnityEngine.UI.Selectable>() is UnityEngine.UI.Selectable button && !button.interactable)
                throw new ArgumentException($"{target} is not interactable");
            for (Transform t = go.transform; t != null; t = t.parent)
                foreach (MonoBehaviour mb in t.GetComponents<MonoBehaviour>())
                {
                    MethodInfo m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault();
                    if (m == null) continue;
                    object[] args = arg == null ? null : new[] { Parse(arg, m.GetParameters()[0].ParameterType) };
                    try { m.Invoke(mb, args); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    return;
                }
            throw new ArgumentException($"no script on {target} has {method}");
        }

        /// <summary>What the engine sends, to active objects only: a trigger message where one of the two objects' enabled
        /// colliders is a trigger, a collision message where neither is (with the other's collider, to both objects, as
        /// Unity sends them), or any other message, such as an animation event, with an optional argument.</summary>
        public void Send(string target, string message, string other = null)
        {
            GameObject go = Shown(target, "the engine sends it nothing");
            if (message.StartsWith("OnPointer") || message == "OnDrag") throw new ArgumentException($"{message} comes from a finger: touch {target}");
            bool trigger = message.StartsWith("OnTrigger");
            if (trigger || message.StartsWith("OnCollision") || message == "OnControllerColliderHit")
            {
                GameObject o = Shown(other, "the engine sends it nothing");
                var (mine, theirs) = (from a in Colliders(go) from b in Colliders(o) where (a.isTrigger || b.isTrigger) == trigger
                    orderby (a.gameObject == go ? 0 : 1) + (b.gameObject == o ? 0 : 1) select (a, b)).FirstOrDefault();
                if (mine == null)
                    throw new ArgumentException($"{target} and {other} have no enabled colliders that {(trigger ? "trigger" : "collide")}");
                go.SendMessage(message, Contact(message, theirs), SendMessageOptions.DontRequireReceiver);
                if (message != "OnControllerColliderHit") o.SendMessage(message, Contact(message, mine), SendMessageOptions.DontRequireReceiver);
                return;
            }
            go.SendMessage(message, other == null ? null : Parse(other, null), SendMessageOptions.RequireReceiver);
        }

        // An object's enabled colliders: its own, then, on a rigid body, those of its shown children that move with it.
        static IEnumerable<Collider> Colliders(GameObject go)
        {
            Rigidbody body = go.GetComponent<Rigidbody>();
            IEnumerable<Collider> children = body == null ? Enumerable.Empty<Collider>()
                : go.GetComponentsInChildren<Collider>().Where(c => c.gameObject != go && c.attachedRigidbody == body);
            return go.GetComponents<Collider>().Concat(children).Where(c => c.enabled);
        }

        // The named object, which must be shown (active in the hierarchy) for the player or the engine to reach it.
        static GameObject Shown(string name, string refusal) =>
            Find(name) is GameObject go && go.activeInHierarchy ? go : throw new ArgumentException($"{name} is not shown: {refusal}");

        static object Contact(string message, Collider c)
        {
            if (message.StartsWith("OnTrigger")) return c;
            if (message.StartsWith("OnCollision"))
                return new Collision { collider = c, contacts = new[] { new ContactPoint { point = c.transform.position, normal = Vector3.up } } };
            return new ControllerColliderHit { collider = c, point = c.transform.position };
        }

        /// <summary>A finger on the touch screen: down on an on-screen control at a screen point, dragged, lifted. As the event
        /// system delivers them: OnPointerDown to the enabled handlers of the control (or its nearest parent that has one),
        /// then OnDrag and OnPointerUp to those that took the press, with the finger's PointerEventData.</summary>
        public void Touch(string target, string phase, string point = null)
        {
            GameObject go = phase == "down" ? Shown(target, "it can't be touched") : Find(target);
            touches.TryGetValue(go, out PointerEventData finger);
            if (phase == "down")
            {
                GameObject pressed = Handler<IPointerDownHandler>(go) ?? throw new ArgumentException($"{target} takes no touch");
                touches[go] = finger = new PointerEventData { position = Point(point), pointerId = nextFinger++, pointerPress = pressed };
                Deliver<IPointerDownHandler>(pressed, h => h.OnPointerDown(finger));
                return;
            }
            if (finger == null) throw new ArgumentException($"no finger is down on {target}");
            Vector2 at = point == null ? finger.position : Point(point);
            finger.delta = at - finger.position;
            finger.position = at;
            if (phase == "drag") Deliver<IDragHandler>(finger.pointerPress, h => h.OnDrag(finger));
            else if (phase == "up")
            {
                touches.Remove(go);
                Deliver<IPointerUpHandler>(finger.pointerPress, h => h.OnPointerUp(finger));
            }
            else throw new ArgumentException($"touch {phase}: down, drag or up");
        }

        readonly Dictionary<GameObject, PointerEventData> touches = new Dictionary<GameObject, PointerEventData>();
        int nextFinger;

        static GameObject Handler<T>(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.GetComponents<MonoBehaviour>().Any(b => b is T && b.isActiveAndEnabled)) return t.gameObject;
            return null;
        }

        static void Deliver<T>(GameObject go, Action<T> handle)
        {
            foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                if (b is T handler && b.isActiveAndEnabled)
                    try { handle(handler); }
                    catch (Exception e) { Debug.LogException(e); }
        }

        static Vector2 Point(string xy)
        {
            float[] v = (xy ?? "0,0").Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Vector2(v[0], v[1]);
        }

        static object Parse(string arg, Type type)
        {
            if (type == null && arg.Contains(',') || type == typeof(Vector3))
            {
                float[] v = arg.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                return new Vector3(v[0], v[1], v[2]);
            }
            if (type == null) return int.TryParse(arg, out int i) ? i : float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : (object)arg;
            if (type == typeof(string)) return arg;
            if (type.IsEnum) return Enum.Parse(type, arg, true);
            if (type == typeof(GameObject)) return Find(arg);
            return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }

        /// <summary>Carries out one command line.</summary>
        public void Run(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return;
            output.WriteLine("> " + line.Trim());
            string Arg(int i) => w.Length > i ? w[i] : null;
            try
            {
                switch (w[0])
                {
                    case "load": Load(w[1]); break;
                    case "wait": Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                    case "click": Click(w[1], w[2], Arg(3)); break;
                    case "send": Send(w[1], w[2], Arg(3)); break;
                    case "touch": Touch(w[1], w[2], Arg(3)); break;
                    case "axis": Input.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                    case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true), w[2] == "down"); break;
                    case "prefs": foreach (var p in PlayerPrefs.All()) output.WriteLine($"  {p.Key} = {p.Value}"); break;
                    case "show": output.Write(Show(Find(w[1]))); break;
                    case "quit": Quit = true; break;
                    default: output.WriteLine($"unknown command: {w[0]}"); break;
                }
            }
            catch (Exception e)
            {
                output.WriteLine("error: " + e.Message);
            }
        }

        /// <summary>The object's active state, position and its components' fields, texts and Animator parameters.</summary>
        public static string Show(GameObject go)
        {
            var s = new System.Text.StringBuilder();
            s.AppendLine($"{go.name}: {(go.activeInHierarchy ? "active" : "inactive")}, position {go.transform.position}, local {go.transform.localPosition}, "
                + $"rotation {go.transform.eulerAngles}, scale {go.transform.localScale}");
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Transform) continue;
                var fields = new List<string>();
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        fields.Add($"{f.Name}={Format(f.GetValue(c))}");
                    if (t.Assembly == typeof(Object).Assembly)
                        foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                            if (p.GetIndexParameters().Length == 0 && p.CanRead) fields.Add($"{p.Name}={Format(p.GetValue(c))}");
                }
                s.AppendLine($"  {c.GetType().Name}: {string.Join(", ", fields)}");
            }
            return s.ToString();
        }

        static string Format(object v)
        {
            switch (v)
            {
                case null: return "null";
                case string str: return "\"" + str + "\"";
                case Object o: return o ? o.name ?? o.GetType().Name : "null";
                case IDictionary d: return "{" + string.Join(" ", d.Keys.Cast<object>().Select(k => $"{k}:{d[k]}")) + "}";
                case IEnumerable e: var items = e.Cast<object>().Take(6).Select(Format).ToList(); return "[" + string.Join(" ", items) + "]";
                case float f: return f.ToString("0.###", CultureInfo.InvariantCulture);
                default: return Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>What the screen shows: the texts of the active objects.</summary>
        public void PrintScreen()
        {
            foreach (GameObject go in EngineLoop.Objects().Where(g => g.activeInHierarchy))
            {
                foreach (var t in go.GetComponents<UnityEngine.UI.Text>()) if (t.enabled && t.text != "") output.WriteLine($"  {go.name}: {t.text}");
                foreach (var t in go.GetComponents<TextMesh>()) if (t.text != "") output.WriteLine($"  {go.name}: {t.text}");
            }
        }
    }
}
