// Stand-in for the ObjectPool script: reuses inactive copies of a prefab instead of instantiating and destroying them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps a list of parked copies for each prefab and a map from every copy made to its prefab.
/// Spawn takes the last parked copy, skipping destroyed ones, or instantiates a new one. Recycle
/// deactivates a copy from the map and parks it under one shared container object. Count reads the
/// map.
/// </summary>
public static class ObjectPool
{
    static readonly Dictionary<Component, List<Component>> free = new Dictionary<Component, List<Component>>();
    static readonly Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component>();
    static GameObject container;

    public static void CreatePool<T>(T prefab) where T : Component { CreatePool(prefab, 0); }

    public static void CreatePool<T>(T prefab, int initialSize) where T : Component
    {
        if (free.ContainsKey(prefab)) return;
        List<Component> list = new List<Component>();
        free[prefab] = list;
        for (int i = 0; i < initialSize; i++)
        {
            T obj = Object.Instantiate(prefab);
            prefabOf[obj] = prefab;
            Park(obj, list);
        }
    }

    public static T Spawn<T>(T prefab) where T : Component { return Spawn(prefab, Vector3.zero, Quaternion.identity); }

    public static T Spawn<T>(T prefab, Vector3 position) where T : Component { return Spawn(prefab, position, Quaternion.identity); }

    public static T Spawn<T>(T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        CreatePool(prefab);
        List<Component> list = free[prefab];
        Component obj = null;
        while (obj == null && list.Count > 0)
        {
            obj = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        if (obj == null)
        {
            obj = Object.Instantiate(prefab, position, rotation);
            prefabOf[obj] = prefab;
        }
        else
        {
            obj.transform.parent = null;
            obj.transform.position = position;
            obj.transform.rotation = rotation;
            obj.gameObject.SetActive(true);
        }
        return (T)obj;
    }

    // An object that no pool handed out is destroyed.
    public static void Recycle<T>(T obj) where T : Component
    {
        Component prefab;
        if (!prefabOf.TryGetValue(obj, out prefab)) { Object.Destroy(obj.gameObject); return; }
        if (!free[prefab].Contains(obj)) Park(obj, free[prefab]);
    }

    // Copies of the prefab, handed out or waiting in the pool.
    public static int Count<T>(T prefab) where T : Component
    {
        int count = 0;
        foreach (KeyValuePair<Component, Component> pair in prefabOf) if (pair.Value == prefab && pair.Key != null) count++;
        return count;
    }

    static void Park(Component obj, List<Component> list)
    {
        if (container == null) container = new GameObject("ObjectPoolsContainer");
        obj.gameObject.SetActive(false);
        obj.transform.parent = container.transform;
        list.Add(obj);
    }
}
