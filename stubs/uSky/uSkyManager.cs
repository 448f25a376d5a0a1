// Stand-in for the uSky plug-in: the sky manager's time of day (0 to 24) and its update switch, reachable through the static instance.
using UnityEngine;

public class uSkyManager : MonoBehaviour
{
    public static uSkyManager instance;

    public float Timeline = 17f;
    public bool SkyUpdate = true;

    void Awake() { instance = this; }
}
