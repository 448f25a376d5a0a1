/// <summary>
/// Serializable record of six enemy numbers. copyValues copies all six from another instance field
/// by field, and a null argument throws.
/// </summary>
[System.Serializable]
public class EnemyDO
{
	public float health;
	public float moveSpeed;
	public float stopDistance;
	public float fireDamage;
	public float fireRate;
	public float recycleDelay;

	public void copyValues(EnemyDO data)
	{
		health = data.health;
		moveSpeed = data.moveSpeed;
		stopDistance = data.stopDistance;
		fireDamage = data.fireDamage;
		fireRate = data.fireRate;
		recycleDelay = data.recycleDelay;
	}
}
