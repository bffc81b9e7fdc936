// Stand-in for the object-pool asset (ObjectPool and its ObjectPoolExtensions): per prefab, a list of idle
// inactive copies. Spawn reactivates an idle copy (or makes a new one) at the given place; Recycle deactivates a
// spawned copy and puts it back; an object that no pool made is destroyed instead.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
    static readonly Dictionary<Component, List<Component>> idle = new Dictionary<Component, List<Component>>(ReferenceEqualityComparer.Instance);
    static readonly Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component>(ReferenceEqualityComparer.Instance);

    public static void CreatePool<T>(T prefab, int initialPoolSize) where T : Component
    {
        List<Component> list = Idle(prefab);
        while (list.Count < initialPoolSize)
        {
            T obj = Make(prefab);
            obj.gameObject.SetActive(false);
            list.Add(obj);
        }
    }

    public static T Spawn<T>(T prefab, Vector3 position) where T : Component => Spawn(prefab, position, prefab.transform.rotation);

    public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        List<Component> list = Idle(prefab);
        list.RemoveAll(c => !c);
        T obj;
        if (list.Count > 0)
        {
            obj = (T)list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        else obj = Make(prefab);
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        obj.gameObject.SetActive(true);
        return obj;
    }

    public static void Recycle<T>(T obj) where T : Component
    {
        if (!prefabOf.TryGetValue(obj, out Component prefab))
        {
            Object.Destroy(obj.gameObject);
            return;
        }
        List<Component> list = Idle(prefab);
        if (list.Contains(obj)) return;
        obj.gameObject.SetActive(false);
        list.Add(obj);
    }

    static List<Component> Idle(Component prefab)
    {
        if (!idle.TryGetValue(prefab, out List<Component> list)) idle[prefab] = list = new List<Component>();
        return list;
    }

    static T Make<T>(T prefab) where T : Component
    {
        T obj = Object.Instantiate(prefab);
        prefabOf[obj] = prefab;
        return obj;
    }
}

public static class ObjectPoolExtensions
{
    public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component => ObjectPool.Spawn(prefab, position, rotation);
    public static void Recycle<T>(this T obj) where T : Component => ObjectPool.Recycle(obj);
}
