/*
 * Holds the level data of every episode, indexed by zero-based episode number in the level
 * manager.
 */
using UnityEngine;

public class Sniper3dEpisodeInfo : MonoBehaviour
{
    public Sniper3DLevelInfo[] _EpisodeData;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
