/*
 * Serializable data for one dragon type: its reward value, the pool of prefab instances and the
 * minimum number spawned.
 */
using UnityEngine;

[System.Serializable]
public class DragonDefination
{
    public float value;
    public GameObject[] prefabs;
    public int minSpawn = 1;
}
