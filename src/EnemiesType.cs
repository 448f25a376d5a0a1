/*
 * Holds inspector-set movement values and boolean flags. It declares no methods, so it only stores
 * data.
 */
using UnityEngine;

public class EnemiesType : MonoBehaviour
{
    public float Acceleration = 8f;
    public float Shamble = 2f;
    public float AttackThreshHold = 2f;
    public float NavAgentStoppingDistance;
    public bool is_firing;
    public bool isScientist;
    public bool isHumanFearingAnimal;
    public bool isCivilian;
    public bool isMummy;
    public bool MummyClothRemove;
    public bool isSkeleton;
}
