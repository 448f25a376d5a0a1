// Stand-in for the engine (UnityEngine): ScriptableObject, a data asset.
namespace UnityEngine
{
    public class ScriptableObject : Object { }
}
