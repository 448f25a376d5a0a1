// Stand-in for the cutscene plug-in whose actions are in src/OBDEZA/CCActions.cs: the controller, spawn data, path type and helpers those actions call.
using UnityEngine;

namespace OBDEZA
{
    public class CutsceneController : MonoBehaviour
    {
    }

    public class CCTrPath : MonoBehaviour
    {
    }

    [System.Serializable]
    public class CCSpawnData
    {
        public GameObject m_Prefab;

        // A copy of the prefab, placed as a child of parent.
        public GameObject Spawn(Transform parent) { return (GameObject)Object.Instantiate(m_Prefab, parent); }
    }

    public static class Dbg
    {
        public static void LogWarn(string format, params object[] args) { Debug.LogWarning(string.Format(format, args)); }
    }

    public static class Misc
    {
        public static void AddChild(Transform parent, GameObject child, bool worldPositionStays) { child.transform.SetParent(parent, worldPositionStays); }
    }
}
