/*
 * Extension methods that let any Component prefab call pooling directly, as prefab.Spawn(...) or
 * obj.Recycle(). Each one passes its arguments unchanged to the static ObjectPool class. The
 * shorter Spawn overloads fill in defaults: Quaternion.identity when no rotation is given, and
 * Vector3.zero as well when no position is given. The usual sequence is CreatePool for a prefab,
 * Spawn to take copies, then Recycle to give them back.
 */
using UnityEngine;

public static class ObjectPoolExtensions
{
    /// <summary>
    /// Create an object pool in ObjectPoolsContainer for this object type; if there's already one, nothing will happen.
    /// </summary>
    public static void CreatePool<T>(this T prefab) where T : Component
    {
        ObjectPool.CreatePool<T>(prefab);
    }

    /// <summary>
    /// Grab the next free copy of prefab from the object pool (will instantiate a new copy if necessary). Works almost the
    /// same as Object.Instantiate(prefab, position, rotation) except that the copy is retrieved from the appropriate
    /// object pool instead of created anew.
    /// </summary>
    public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
    {
        return ObjectPool.Spawn<T>(prefab, position, rotation);
    }

    /// <summary>
    /// Calls prefab.Spawn(position, Quaternion.identity).
    /// </summary>
    public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
    {
        return ObjectPool.Spawn<T>(prefab, position, Quaternion.identity);
    }

    /// <summary>
    /// Calls prefab.Spawn(Vector3.zero, Quaternion.identity).
    /// </summary>
    public static T Spawn<T>(this T prefab) where T : Component
    {
        return ObjectPool.Spawn<T>(prefab, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// Return an object to the pool (object must have been created by Spawn(). Object will have its OnRecycle()/OnSpawn()
    /// method called if it has one (it must be exposed as a public method taking no parameters and returning no value, i.e.
    /// "public void OnRecycle() { ... }", otherwise no method will be called), will be disabled, and moved into ObjectPoolsContainer.
    /// </summary>
    public static void Recycle<T>(this T obj) where T : Component
    {
        ObjectPool.Recycle<T>(obj);
    }

    /// <summary>
    /// Return the number of instances (active and inactive in the case of pooled objects) for a given prefab.
    /// </summary>
    public static int Count<T>(T prefab) where T : Component
    {
        // This method has no this modifier, so it is called as ObjectPoolExtensions.Count(prefab),
        // not as prefab.Count().
        return ObjectPool.Count<T>(prefab);
    }
}
