/*
 * Every frame, shows the hint at currentHintnumber only if its IsAcTive flag is set, and hides all
 * other hints.
 */
using UnityEngine;

public class HintsSerialActivation : MonoBehaviour
{
    public HintDesc[] Hints;
    public int currentHintnumber;

    void Update()
    {
        for (int i = 0; i < Hints.Length; i++)
        {
            Hints[i].gameObject.SetActive(i == currentHintnumber && Hints[i].IsAcTive);
        }
    }
}
