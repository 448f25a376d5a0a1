/*
 * Every frame, activates only the CheckPointTypes entry at index CheckPointType and deactivates
 * the rest. An out-of-range index deactivates all of them.
 */
using UnityEngine;

public class EnableEscapeCheckPointType : MonoBehaviour
{
    public int CheckPointType;
    public GameObject[] CheckPointTypes;

    void Update()
    {
        for (int i = 0; i < CheckPointTypes.Length; i++)
        {
            CheckPointTypes[i].SetActive(i == CheckPointType);
        }
    }
}
