// The host's scene builder: makes a scene's root objects from the short lists in Scenes.cs, then fills every
// serialized field that the list leaves unset the way a scene file would have set it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    public class SceneBuilder
    {
        static readonly Assembly Game = Assembly.Load("Game");
        readonly List<GameObject> built = new List<GameObject>();
        readonly List<GameObject> prefabs = new List<GameObject>();
        readonly HashSet<(object, FieldInfo)> set = new HashSet<(object, FieldInfo)>();

        public static Type TypeOf(string name) =>
            Game.GetType(name) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + name)
            ?? typeof(GameObject).Assembly.GetType("UnityEngine.UI." + name)
            ?? throw new ArgumentException("no such component type: " + name);

        /// <summary>An object named <paramref name="name"/> (under <paramref name="parent"/>, if given) with the named components.</summary>
        public GameObject Add(string name, params string[] components) => Add(null, name, components);
        public GameObject Add(GameObject parent, string name, params string[] components) => Add(parent, name, components.Select(TypeOf).ToArray());
        public GameObject Add(GameObject parent, string name, params Type[] components)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            foreach (Type c in components) go.AddComponent(c);
            if (parent != null && prefabs.Contains(parent.transform.root.gameObject)) EngineLoop.MakeAsset(go);
            built.Add(go);
            return go;
        }

        /// <summary>An object that starts inactive, as a panel that a script shows later.</summary>
        public GameObject AddInactive(GameObject parent, string name, params string[] components)
        {
            GameObject go = Add(parent, name, components);
            go.SetActive(false);
            return go;
        }

        /// <summary>A prefab: an asset that never runs itself; fields and Resources.Load reach it by name, Instantiate copies it.</summary>
        public GameObject Prefab(string name, params string[] components)
        {
            GameObject go = Add(null, name, components);
            EngineLoop.MakeAsset(go);
            prefabs.Add(go);
            return go;
        }

        /// <summary>Sets a field of the first script on the object that has it, as the scene file sets it; set to null, the
        /// field stays empty, as a field that only the code fills while playing.</summary>
        public void Set(GameObject go, string field, object value)
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) { f.SetValue(c, value); set.Add((c, f)); return; }
            }
            throw new ArgumentException($"no script on {go.name} has {field}");
        }

        /// <summary>Fills the unset serialized fields of every script built so far, and of the objects that filling makes.</summary>
        public void Fill()
        {
            for (int i = 0; i < built.Count; i++)
                foreach (Component c in built[i].GetComponents<Component>())
                    if (c.GetType().Assembly == Game) FillFields(c, c, c.gameObject);
        }

        void FillFields(object target, Component owner, GameObject at)
        {
            for (Type t = target.GetType(); t != null && t.Assembly == Game; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.IsNotSerialized || f.IsInitOnly || set.Contains((target, f))
                        || f.IsDefined(typeof(HideInInspector)) || f.FieldType.IsSubclassOf(typeof(Delegate))) continue;
                    object value = f.GetValue(target);
                    if (value is Object o ? o : value != null) continue;
                    object made = Make(f.FieldType, f.Name, owner, at);
                    if (made != null) f.SetValue(target, made);
                }
        }

        object Make(Type type, string name, Component owner, GameObject at)
        {
            if (type == typeof(string)) return "";
            if (type.IsArray) return Array.CreateInstance(type.GetElementType(), 0);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(type);
            if (type == typeof(GameObject) || type == typeof(Object)) return Named(name)?.gameObject ?? Add(at, name, Type.EmptyTypes);
            if (typeof(Component).IsAssignableFrom(type)) return FindComponent(type, name, at) ?? Add(at, name, type).GetComponent(type);
            if (typeof(Object).IsAssignableFrom(type) && !type.IsAbstract)
            {
                var placeholder = (Object)Activator.CreateInstance(type);
                placeholder.name = name;
                return placeholder;
            }
            if (type.IsClass && type.IsSerializable && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                object value = Activator.CreateInstance(type);
                FillFields(value, owner, at);
                return value;
            }
            return null;
        }

        Transform Named(string name) =>
            built.FirstOrDefault(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase))?.transform;

        // The scene's object named like the field with that component; else, for an engine component, the one on the
        // field's own object; else, for a script, the scene's existing one. Never an object kept from an earlier scene.
        Component FindComponent(Type type, string name, GameObject at)
        {
            Component c = built.Where(g => string.Equals(g.name, name, StringComparison.OrdinalIgnoreCase))
                .Select(g => g.GetComponent(type)).FirstOrDefault(x => x != null);
            if (c != null || typeof(Transform).IsAssignableFrom(type)) return c;
            if (type.Assembly != Game) return at.GetComponent(type);
            return EngineLoop.Objects().Where(built.Contains).Select(g => g.GetComponent(type)).FirstOrDefault(x => x != null);
        }
    }
}
