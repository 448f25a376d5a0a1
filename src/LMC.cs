/// <summary>
/// Static fields for test mode, the current LevelData, the gameplay-over state and the enemy
/// counts.
/// </summary>
public class LMC
{
	public static bool isTestMode = false;
	public static LevelData currentLevelData = null;
	public static bool gameplayOver = false;
	public static int totalEnemyUnitsInScene = 0;
	public static int g_enemyUnitsRemaining = 0;
	public static int g_enemiesEscaped = 0;
}
