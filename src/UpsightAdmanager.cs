/*
 * Keeps a placement-request object alive across scene loads and holds per-platform token fields
 * set in the Inspector; SendContentRequest only writes the placement name to the debug log.
 */
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour
{
    /// <summary>
    /// APP ID and SECRET KEY.  PUT YOURS HERE
    /// </summary>
    public string androidAppToken;
    public string androidAppSecret;
    public string iosAppToken;
    public string iosAppSecret;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void  SendContentRequest(string placement)
    {
        Debug.Log("+++++++++++++++++++++++++++++++++++++ showing UpSight Placement : "+ placement);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
    }

    private void Update()
    {
    }
}
