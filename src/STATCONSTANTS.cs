/// <summary>
/// Fixed stat ranges for every gun, held as parallel static arrays: one index picks a gun's minimum
/// and maximum damage, capacity, stability, zoom, barrel, armor and engine, plus its price type.
/// Each array has 29 entries, so adding a gun means adding an entry to every array at the same
/// position. Apart from damage and price type, guns of the same kind share identical values.
/// </summary>
public class STATCONSTANTS
{
	/// <summary>
	/// Members are numbered 0 to 3 in the order written, so reordering them changes the number each
	/// name stands for.
	/// </summary>
	public enum TANK_UPGRADES
	{
		TURRET,
		BARREL,
		ARMOR,
		ENGINE
	}

	// One entry per gun, in the order of NewStoreScript.GunIDForGunMoveCounter:
	// Sniper1-4, Auto1-4, Special1-4, Sniper5-8, Auto5-8, Special5-8, Auto9, Sniper9-12.
	// An upgrade step is a tenth (store) or a ninth (tank bars) of max - min.
	public static int[] GunMinDamage = new int[] {
		60, 75, 90, 105,
		20, 25, 30, 35,
		40, 50, 60, 70,
		120, 135, 150, 165,
		40, 45, 50, 55,
		80, 90, 100, 110,
		60,
		180, 195, 210, 225
	};

	/// <summary>
	/// Traced for index 0: max 150 minus min 60 gives a range of 90, so a store step is 9 and a
	/// tank-bar step is 10.
	/// </summary>
	public static int[] GunMaxDamage = new int[] {
		150, 165, 180, 195,
		110, 115, 120, 125,
		130, 140, 150, 160,
		210, 225, 240, 255,
		130, 135, 140, 145,
		170, 180, 190, 200,
		150,
		270, 285, 300, 315
	};

	/// <summary>
	/// For an auto gun the capacity range is 70 - 30 = 40, which makes a store step of 4.
	/// </summary>
	public static int[] GunMinCapacity = new int[] {
		5, 5, 5, 5,
		30, 30, 30, 30,
		10, 10, 10, 10,
		5, 5, 5, 5,
		30, 30, 30, 30,
		10, 10, 10, 10,
		30,
		5, 5, 5, 5
	};

	public static int[] GunMaxCapacity = new int[] {
		15, 15, 15, 15,
		70, 70, 70, 70,
		30, 30, 30, 30,
		15, 15, 15, 15,
		70, 70, 70, 70,
		30, 30, 30, 30,
		70,
		15, 15, 15, 15
	};

	/// <summary>
	/// Stability, zoom and barrel rank snipers highest and autos lowest; the armor and engine
	/// arrays below reverse that order.
	/// </summary>
	public static float[] GunMinStability = new float[] {
		40f, 40f, 40f, 40f,
		20f, 20f, 20f, 20f,
		30f, 30f, 30f, 30f,
		40f, 40f, 40f, 40f,
		20f, 20f, 20f, 20f,
		30f, 30f, 30f, 30f,
		20f,
		40f, 40f, 40f, 40f
	};

	public static float[] GunMaxStability = new float[] {
		75f, 75f, 75f, 75f,
		55f, 55f, 55f, 55f,
		65f, 65f, 65f, 65f,
		75f, 75f, 75f, 75f,
		55f, 55f, 55f, 55f,
		65f, 65f, 65f, 65f,
		55f,
		75f, 75f, 75f, 75f
	};

	public static float[] GunMinZoom = new float[] {
		4f, 4f, 4f, 4f,
		1f, 1f, 1f, 1f,
		2f, 2f, 2f, 2f,
		4f, 4f, 4f, 4f,
		1f, 1f, 1f, 1f,
		2f, 2f, 2f, 2f,
		1f,
		4f, 4f, 4f, 4f
	};

	public static float[] GunMaxZoom = new float[] {
		12f, 12f, 12f, 12f,
		3f, 3f, 3f, 3f,
		6f, 6f, 6f, 6f,
		12f, 12f, 12f, 12f,
		3f, 3f, 3f, 3f,
		6f, 6f, 6f, 6f,
		3f,
		12f, 12f, 12f, 12f
	};

	public static float[] GunMinBarrel = new float[] {
		1.5f, 1.5f, 1.5f, 1.5f,
		0.5f, 0.5f, 0.5f, 0.5f,
		1f, 1f, 1f, 1f,
		1.5f, 1.5f, 1.5f, 1.5f,
		0.5f, 0.5f, 0.5f, 0.5f,
		1f, 1f, 1f, 1f,
		0.5f,
		1.5f, 1.5f, 1.5f, 1.5f
	};

	public static float[] GunMaxBarrel = new float[] {
		3f, 3f, 3f, 3f,
		1.5f, 1.5f, 1.5f, 1.5f,
		2f, 2f, 2f, 2f,
		3f, 3f, 3f, 3f,
		1.5f, 1.5f, 1.5f, 1.5f,
		2f, 2f, 2f, 2f,
		1.5f,
		3f, 3f, 3f, 3f
	};

	/// <summary>
	/// Example: a sniper's armor range is 250 - 100 = 150, giving a store step of 15 and a tank-bar
	/// step of about 16.7.
	/// </summary>
	public static float[] GunMinArmor = new float[] {
		100f, 100f, 100f, 100f,
		150f, 150f, 150f, 150f,
		120f, 120f, 120f, 120f,
		100f, 100f, 100f, 100f,
		150f, 150f, 150f, 150f,
		120f, 120f, 120f, 120f,
		150f,
		100f, 100f, 100f, 100f
	};

	public static float[] GunMaxArmor = new float[] {
		250f, 250f, 250f, 250f,
		300f, 300f, 300f, 300f,
		270f, 270f, 270f, 270f,
		250f, 250f, 250f, 250f,
		300f, 300f, 300f, 300f,
		270f, 270f, 270f, 270f,
		300f,
		250f, 250f, 250f, 250f
	};

	public static float[] GunMinEngine = new float[] {
		10f, 10f, 10f, 10f,
		20f, 20f, 20f, 20f,
		15f, 15f, 15f, 15f,
		10f, 10f, 10f, 10f,
		20f, 20f, 20f, 20f,
		15f, 15f, 15f, 15f,
		20f,
		10f, 10f, 10f, 10f
	};

	public static float[] GunMaxEngine = new float[] {
		40f, 40f, 40f, 40f,
		50f, 50f, 50f, 50f,
		45f, 45f, 45f, 45f,
		40f, 40f, 40f, 40f,
		50f, 50f, 50f, 50f,
		45f, 45f, 45f, 45f,
		50f,
		40f, 40f, 40f, 40f
	};

	// 1 = cash, 2 = gold.
	public static int[] gunPurchasePriceType = new int[] {
		1, 1, 2, 2,
		1, 1, 2, 2,
		1, 1, 2, 2,
		1, 1, 2, 2,
		1, 1, 2, 2,
		1, 1, 2, 2,
		1,
		1, 1, 2, 2
	};
}
