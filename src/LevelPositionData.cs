/*
 * Holds inspector-set data for one level position. This covers a type and prefab id, combat
 * numbers defaulting to 10 damage and 100 health, a bonus drop, freeze and special-enemy flags,
 * carried items, a default animation and alert ids. It declares no methods.
 */
using UnityEngine;

public class LevelPositionData : MonoBehaviour
{
    public enum PositionType
    {
        STANDING,
        STANDINGANGRY
    }

    public PositionType type;
    public int prefabID;
    public float damage = 10f;
    public float health = 100f;
    public float runThreshold = 4f;
    public float ActivateAfter;
    public Bonus.BonusType dropType;
    public int dropValue;
    public float dropIncPerc = 10.0f;

    public bool is_freeze_onStart;
    public float unfreezeTime = 7f;
    public bool is_relive_enemy;
    public bool is_superMove_enemy;
    public bool is_TextureChangingEnemy;
    public int TextureId;

    public bool have_key;
    public bool have_gift;
    public bool have_card;
    public bool have_gun;
    public bool dropUniform;
    public bool is_firing_enemy;
    public bool is_need_to_chase;

    public EnemyDefualtAnimation AnimationState;

    public bool hasAlertAI;
    public int aiID;
    public int[] guardsIDs;
    public bool canReportToGuards;
    public Transform targetCellposition;
}
