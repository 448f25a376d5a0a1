/// <summary>
/// Holds an enemy total that is fixed when the object is constructed and returns it on request.
/// </summary>
public class AsLevelManager
{
	private int totalEnemies;

	public AsLevelManager(int totalEnemies)
	{
		this.totalEnemies = totalEnemies;
	}

	public int getTotalEnemies()
	{
		return totalEnemies;
	}
}
