// Stand-in for the Unity engine: the player loop that the host drives. It keeps the scene's objects, calls the
// scripts' lifecycle methods by name as Unity does (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate,
// OnDisable, OnDestroy), runs coroutines and Invoke, destroys at the end of the frame and loads scenes through
// the host's scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class EngineLoop
    {
        internal class Invocation { public string method; public float at, repeat; }

        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly HashSet<GameObject> dormant = new HashSet<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<(Object obj, float at)> toDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static string pendingScene;
        static int building;

        /// <summary>The host's scene builder: makes the named scene's objects; false when it has no such scene.</summary>
        public static Func<string, bool> SceneBuilder;
        public static string CurrentScene { get; private set; }
        /// <summary>Exceptions that scripts threw and the loop logged, as Unity logs and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Every object of the scene, active or not, and those kept by DontDestroyOnLoad.</summary>
        public static IEnumerable<GameObject> Objects() => scene.Where(g => !g.destroyed).ToList();

        internal static void Register(GameObject go, bool asleep)
        {
            scene.Add(go);
            if (asleep || building > 0) dormant.Add(go);
        }

        /// <summary>Takes an object out of the scene as an asset (a prefab): it never runs, Instantiate copies it.</summary>
        public static void MakeAsset(GameObject go)
        {
            scene.Remove(go);
            dormant.Add(go);
            foreach (Transform c in go.transform.children) MakeAsset(c.gameObject);
        }

        /// <summary>Objects made inside BeginBuild/EndBuild wait, as a scene's objects do, until all exist.</summary>
        public static void BeginBuild() => building++;
        public static void EndBuild()
        {
            building--;
            foreach (GameObject go in scene.Where(g => dormant.Contains(g) && g.transform.parent == null).ToList()) Activate(go);
        }

        internal static void Activate(GameObject root)
        {
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject g in all) dormant.Remove(g);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToList())
                    Added(c);
        }
        static void Collect(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform c in go.transform.children) Collect(c.gameObject, into);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!dormant.Contains(c.gameObject)) Added(c);
        }
        static void Added(Component c)
        {
            if (!components.Contains(c)) components.Add(c);
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (dormant.Contains(go)) return;
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                if (g != go && !g.activeSelf) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (nowActive)
                    {
                        if (!mb.awoken) Wake(mb);
                        else if (mb.enabled) Call(mb, "OnEnable");
                    }
                    else
                    {
                        if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                        mb.StopAllCoroutines();
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (b is MonoBehaviour mb && mb.awoken) Call(mb, value ? "OnEnable" : "OnDisable");
        }

        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            bool withArg = arg != null;
            if (methods.TryGetValue((type, name, withArg), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod).ToList();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArg ? 1 : 0)
                        && (!withArg || m.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
                    ?? candidates.FirstOrDefault(m => m.GetParameters().Length == 0)
                    ?? candidates.FirstOrDefault(m => !withArg && m.GetParameters()[0].ParameterType.IsClass);
            }
            return methods[(type, name, withArg)] = found;
        }

        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, null);
            if (m != null) Call(mb, m, m.GetParameters().Length == 0 ? null : new object[] { null });
        }

        internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(mb, args);
                // Here any called method that returns an IEnumerator is started as a coroutine,
                // Update and Awake included. Unity does this only for Start and certain event
                // methods, and rejects coroutine Update or Awake.
                if (result is IEnumerator routine && !mb.destroyed) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        internal static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Console.WriteLine($"exception: {e.GetType().Name}: {e.Message}\n{e.StackTrace}");
        }

        // Runs a coroutine on until its next yield.
        internal static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; co.stack.Clear(); }
                if (!more)
                {
                    if (co.stack.Count > 0) co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; co.owner.coroutines.Remove(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = y;
                co.frame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (MonoBehaviour mb in Behaviours().ToList())
                foreach (Coroutine co in mb.coroutines.ToList())
                    if (!co.done && ready(co)) Advance(co);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            components.OfType<MonoBehaviour>().Where(mb => !mb.destroyed && !dormant.Contains(mb.gameObject));
        static void ForActive(string method)
        {
            foreach (MonoBehaviour mb in Behaviours().ToList())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, method);
        }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void Step(float seconds)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.realtimeSinceStartup += seconds;
            // The step length is used unclamped here; Unity caps deltaTime at
            // Time.maximumDeltaTime.
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            int frame = Time.frameCount;

            foreach (MonoBehaviour mb in Behaviours().ToList())
                if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            if (Time.deltaTime > 0)
            {
                // Here FixedUpdate runs once per frame with a nonzero deltaTime, and engine
                // components move by that frame's delta. Unity runs FixedUpdate zero or more times
                // per frame, at the fixed timestep.
                ForActive("FixedUpdate");
                Resume(co => co.waitingOn is WaitForFixedUpdate && co.frame < frame);
                foreach (Component c in components.ToList())
                    if (!c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) c.EngineUpdate(Time.deltaTime);
            }
            ForActive("Update");
            foreach (MonoBehaviour mb in Behaviours().ToList())
                foreach (Invocation inv in mb.invokes.ToList())
                {
                    if (inv.at > Time.time || !mb.invokes.Contains(inv) || mb.destroyed) continue;
                    if (inv.repeat > 0) inv.at += inv.repeat; else mb.invokes.Remove(inv);
                    MethodInfo m = FindMethod(mb.GetType(), inv.method, null);
                    if (m != null) Call(mb, m, null);
                    else Debug.LogError($"Trying to Invoke method: {mb.GetType().Name}.{inv.method} couldn't be called.");
                }
            Resume(co => co.frame < frame && (co.waitingOn is WaitForSeconds ? co.resumeAt <= Time.time
                : co.waitingOn is Coroutine c ? c.done
                : !(co.waitingOn is WaitForEndOfFrame || co.waitingOn is WaitForFixedUpdate)));
            ForActive("LateUpdate");
            Resume(co => co.waitingOn is WaitForEndOfFrame);

            foreach (var d in toDestroy.ToList())
                if (d.at <= Time.time) { toDestroy.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null) LoadSceneNow(pendingScene);
        }

        internal static void ScheduleDestroy(Object obj, float delay) => toDestroy.Add((obj, Time.time + delay));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Collect(go, all);
                foreach (GameObject g in all)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awoken && mb.enabled && g.activeInHierarchy) Call(mb, "OnDisable");
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToList()) Remove(c);
                go.transform.parent?.children.Remove(go.transform);
                foreach (GameObject g in all) { g.destroyed = true; scene.Remove(g); dormant.Remove(g); }
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour mb && mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                Remove(c);
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Component)) obj.destroyed = true;
        }
        static void Remove(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.StopAllCoroutines();
                mb.invokes.Clear();
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            components.Remove(c);
        }

        /// <summary>Asks for a scene: it is loaded at the end of the frame, as Unity loads it.</summary>
        public static void LoadScene(string name) => pendingScene = name;

        /// <summary>Destroys the scene's objects, but those kept by DontDestroyOnLoad, and builds the named scene.</summary>
        public static void LoadSceneNow(string name)
        {
            pendingScene = null;
            Console.WriteLine($"scene: load {name}");
            // The current objects are destroyed here before the builder is asked, so an unknown
            // scene name still leaves an empty scene. Unity logs the error and keeps the current
            // scene.
            foreach (GameObject go in scene.Where(g => g.transform.parent == null && !g.keptOnLoad && !g.destroyed).ToList())
                DestroyNow(go);
            toDestroy.RemoveAll(d => d.obj.destroyed);
            CurrentScene = name;
            Time.timeSinceLevelLoad = 0;
            BeginBuild();
            try
            {
                if (SceneBuilder == null || !SceneBuilder(name))
                    Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings.");
            }
            finally { EndBuild(); }
        }

        /// <summary>Forgets every object, without calling its scripts, and restores the clock and input: a fresh player.</summary>
        public static void Reset()
        {
            foreach (Component c in components) c.destroyed = true;
            foreach (GameObject go in scene) go.destroyed = true;
            scene.Clear(); dormant.Clear(); components.Clear(); toDestroy.Clear(); Exceptions.Clear();
            pendingScene = null; CurrentScene = null; building = 0;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0;
            Time.frameCount = 0; Time.timeScale = 1;
            Input.Reset();
        }
    }
}
