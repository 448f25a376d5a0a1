/*
 * Holds desc text, flags and a kill count set in the inspector, with no behaviour.
 */
using UnityEngine;

public class HintDesc : MonoBehaviour
{
    public bool IsAcTive;
    public string desc;
    public bool ShoutIconHint;
    public bool EnemyKillTutorial1;
    public bool JumpHint;
    public int enemiesNeedtokilled;
}
