/*
 * Static typed accessors for saved player data. Most values live in PlayerPrefs under fixed keys,
 * some with a level, gun, item or index number appended. Bools are stored as 1 or 0 and DateTimes
 * as tick strings, and each getter supplies the value returned before any write. Cash, coins and
 * XP go through ServerPreference instead, and the store tutorial flag through
 * Sniper3DTutorialPreferenceManager. The XP level is not stored but derived from total XP on every
 * call.
 */
using UnityEngine;
using System;

public class PreferenceManager
{
	/// <summary>
	/// Base cost unit for getXP_LEVEL: each level costs its number times this value.
	/// </summary>
	private const int XP_PER_LEVEL = 100;

	#region Settings

	public static bool HasRatedUs
	{
		// The bool properties store 1 for true and 0 for false. With the default 0, an unset key
		// reads as false.
		get { return PlayerPrefs.GetInt("HasRatedUs", 0) == 1; }
		set { PlayerPrefs.SetInt("HasRatedUs", value ? 1 : 0); }
	}

	public static bool AdsRemoved
	{
		// AdManager's load and show methods return early while this is true.
		get { return PlayerPrefs.GetInt("AdsRemoved", 0) == 1; }
		set { PlayerPrefs.SetInt("AdsRemoved", value ? 1 : 0); }
	}

	public static bool HasLogIn
	{
		// PlayServicesManager.SignIn overwrites this with the result of each authentication
		// attempt.
		get { return PlayerPrefs.GetInt("HasLogIn", 0) == 1; }
		set { PlayerPrefs.SetInt("HasLogIn", value ? 1 : 0); }
	}

	public static int NumberOfTimesGameIsPlayed
	{
		// Plain counter starting at 0. The setter stores any value it is given, negatives
		// included.
		get { return PlayerPrefs.GetInt("NumberOfTimesGameIsPlayed", 0); }
		set { PlayerPrefs.SetInt("NumberOfTimesGameIsPlayed", value); }
	}

	public static int NumberOfTimesTillSuggestion
	{
		get { return PlayerPrefs.GetInt("NumberOfTimesTillSuggestion", 0); }
		set { PlayerPrefs.SetInt("NumberOfTimesTillSuggestion", value); }
	}

	public static bool getSoundStatus()
	{
		// Sound and music default to 1, so a fresh save reports them as on.
		return PlayerPrefs.GetInt("SoundStatus", 1) == 1;
	}

	public static void setSoundStatus(bool status)
	{
		PlayerPrefs.SetInt("SoundStatus", status ? 1 : 0);
	}

	public static bool getMusicStatus()
	{
		return PlayerPrefs.GetInt("MusicStatus", 1) == 1;
	}

	public static bool isFirstLaunch()
	{
		// Defaults to 1, so it reports true until setFirstLaunch writes 0.
		return PlayerPrefs.GetInt("FirstLaunch", 1) == 1;
	}

	public static void setFirstLaunch()
	{
		PlayerPrefs.SetInt("FirstLaunch", 0);
	}

	#endregion

	#region Currency and XP

	public static int getPlayerCash()
	{
		// Cash and coins come from ServerPreference rather than PlayerPrefs, and coins map to its
		// gold value.
		return ServerPreference.GetCash();
	}

	public static void setPlayerCash(int cash)
	{
		ServerPreference.SetCash(cash);
	}

	public static void incrementPlayerCash(int cash)
	{
		ServerPreference.AddCash(cash);
	}

	public static void decrementPlayerCash(int cash)
	{
		// Subtracts by negating the amount, so decrementPlayerCash(50) becomes AddCash(-50).
		ServerPreference.AddCash(-cash);
	}

	public static int getPlayerCoins()
	{
		return ServerPreference.GetGold();
	}

	public static void setPlayerCoins(int coins)
	{
		ServerPreference.SetGold(coins);
	}

	public static void incrementPlayerCoins(int coins)
	{
		ServerPreference.AddGold(coins);
	}

	public static void decrementPlayerCoins(int coins)
	{
		ServerPreference.AddGold(-coins);
	}

	public static int getXP()
	{
		return ServerPreference.GetXP();
	}

	public static int getXP_LEVEL()
	{
		// Throwaway targets for the ref overload, which only returns the level here.
		int currentLevelXP = 0;
		int fullLevelXP = 0;
		return getXP_LEVEL(ref currentLevelXP, ref fullLevelXP);
	}

	// Level n takes n * XP_PER_LEVEL to pass: 0-99 XP is level 1, 100-299 level 2, 300-599 level 3.
	public static int getXP_LEVEL(ref int currentLevelXP, ref int fullLevelXP)
	{
		int level = 1;
		int xp = getXP();
		// Subtracts each level's cost in turn. With 350 XP, level 1 takes 100, leaving 250. Level
		// 2 takes 200, leaving 50, and 50 is below 300, so the loop stops at level 3.
		while (xp >= level * XP_PER_LEVEL)
		{
			xp -= level * XP_PER_LEVEL;
			level++;
		}
		// For that 350 XP case, currentLevelXP is 50 and fullLevelXP is 300. A negative total
		// skips the loop and returns level 1 with negative progress.
		currentLevelXP = xp;
		fullLevelXP = level * XP_PER_LEVEL;
		return level;
	}

	#endregion

	#region Progress

	public static int getEscapeLevel()
	{
		// This and the next mode counters default to 1 on a fresh save.
		return PlayerPrefs.GetInt("EscapeLevel", 1);
	}

	public static void setEscapeLevel(int level)
	{
		PlayerPrefs.SetInt("EscapeLevel", level);
	}

	public static int getRiotLevel()
	{
		return PlayerPrefs.GetInt("RiotLevel", 1);
	}

	public static void setRiotLevel(int level)
	{
		PlayerPrefs.SetInt("RiotLevel", level);
	}

	public static int getLevelNumber()
	{
		return PlayerPrefs.GetInt("LevelNumber", 1);
	}

	public static void setLevelNumber(int level)
	{
		PlayerPrefs.SetInt("LevelNumber", level);
	}

	public static int getRandomLevelNumber()
	{
		return PlayerPrefs.GetInt("RandomLevelNumber", 1);
	}

	public static void setRandomLevelNumber(int level)
	{
		PlayerPrefs.SetInt("RandomLevelNumber", level);
	}

	public static int getSpecialLevelNumber()
	{
		return PlayerPrefs.GetInt("SpecialLevelNumber", 1);
	}

	public static void setSpecialLevelNumber(int level)
	{
		PlayerPrefs.SetInt("SpecialLevelNumber", level);
	}

	// The last level whose result screen was reached; 0 before the first.
	public static int getLatestLevel()
	{
		return PlayerPrefs.GetInt("LatestLevel", 0);
	}

	public static void setLatestLevel(int level)
	{
		PlayerPrefs.SetInt("LatestLevel", level);
	}

	public static bool GetHasFinishedLevel(int level)
	{
		// Every level at or below the latest one counts as finished. With LatestLevel 4, levels 1
		// to 4 return true, and so do 0 and negative numbers.
		return level <= getLatestLevel();
	}

	public static void setLevelUnlocked(int level)
	{
		// Writes a separate key per level, for example LevelUnlocked7 for level 7.
		PlayerPrefs.SetInt("LevelUnlocked" + level, 1);
	}

	public static int getEndTutorial()
	{
		// Unlike the flags below, the caller chooses the stored number here.
		return PlayerPrefs.GetInt("EndTutorial", 0);
	}

	public static void setEndTutorial(int level)
	{
		PlayerPrefs.SetInt("EndTutorial", level);
	}

	public static int getHuntsNumber()
	{
		return PlayerPrefs.GetInt("HuntsNumber", 0);
	}

	public static void setHuntsNumber(int hunts)
	{
		PlayerPrefs.SetInt("HuntsNumber", hunts);
	}

	// One flag per star (1..3); a star once earned stays earned.
	public static int getLevelStars(int level, int star)
	{
		// Keys combine level and star, so level 5's second star is LevelStars5_2. An unset star
		// reads 0.
		return PlayerPrefs.GetInt("LevelStars" + level + "_" + star, 0);
	}

	public static void setLevelStars(int level, int stars)
	{
		// Saving 2 stars writes the _1 and _2 keys only and leaves any existing _3 as it is. A
		// count of 0 or less writes nothing.
		for (int star = 1; star <= stars; star++)
		{
			PlayerPrefs.SetInt("LevelStars" + level + "_" + star, 1);
		}
	}

	public static int getSurvLast()
	{
		return PlayerPrefs.GetInt("SurvLast", 0);
	}

	public static void setSurvLast(int kills)
	{
		PlayerPrefs.SetInt("SurvLast", kills);
	}

	public static int getSurvivalMax()
	{
		return PlayerPrefs.GetInt("SurvivalMax", 0);
	}

	public static void setSurvivalMax(int kills)
	{
		PlayerPrefs.SetInt("SurvivalMax", kills);
	}

	public static int getKillShots()
	{
		return PlayerPrefs.GetInt("KillShots", 0);
	}

	public static void upgradeKillShots(int shots)
	{
		// Adds to the stored total rather than replacing it, so a negative argument lowers it.
		PlayerPrefs.SetInt("KillShots", getKillShots() + shots);
	}

	#endregion

	#region Energy and timers

	// The energy fraction 0..1; a fresh save starts full.
	public static float getEnergyValue()
	{
		return PlayerPrefs.GetFloat("EnergyValue", 1f);
	}

	public static void setEnergyValue(float energy)
	{
		// The value is stored as given, with no clamping to the 0..1 range.
		PlayerPrefs.SetFloat("EnergyValue", energy);
	}

	// DateTime values are kept as ticks; unset reads 0 ticks, which is DateTime.MinValue.
	public static DateTime getGameCloseTime()
	{
		// long.Parse throws if the stored string is not a whole number.
		return new DateTime(long.Parse(PlayerPrefs.GetString("GameCloseTime", "0")));
	}

	public static void setGameCloseTime()
	{
		// Stores local-clock ticks. The DateTime Kind is not kept, so the getter returns an
		// Unspecified-kind value.
		PlayerPrefs.SetString("GameCloseTime", DateTime.Now.Ticks.ToString());
	}

	public static float getGenericTimerValue(string id)
	{
		// Each id gets its own key, so id "A" is stored under GenericTimerA, and an unset timer
		// reads 0.
		return PlayerPrefs.GetFloat("GenericTimer" + id, 0f);
	}

	public static void setGenericTimerValue(string id, float timerValue)
	{
		PlayerPrefs.SetFloat("GenericTimer" + id, timerValue);
	}

	public static DateTime getPromoTimer()
	{
		return new DateTime(long.Parse(PlayerPrefs.GetString("PromoTimer", "0")));
	}

	public static void setPromoTimer(DateTime time)
	{
		// Stores only the given time's ticks, dropping its Kind as with the close time.
		PlayerPrefs.SetString("PromoTimer", time.Ticks.ToString());
	}

	public static bool getIsPromoShown()
	{
		return PlayerPrefs.GetInt("IsPromoShown", 0) == 1;
	}

	public static void setIsPromoShown()
	{
		PlayerPrefs.SetInt("IsPromoShown", 1);
	}

	#endregion

	#region Items and guns

	public static int getItemEquipped()
	{
		// Equipped item and weapon default to 0 on a fresh save.
		return PlayerPrefs.GetInt("ItemEquipped", 0);
	}

	public static void setItemEquipped(int item)
	{
		PlayerPrefs.SetInt("ItemEquipped", item);
	}

	public static bool getitemBought(int item)
	{
		// Bought flags are kept per item number, for example ItemBought3. Unset means not bought.
		return PlayerPrefs.GetInt("ItemBought" + item, 0) == 1;
	}

	public static void setitemBought(int item)
	{
		PlayerPrefs.SetInt("ItemBought" + item, 1);
	}

	public static int getWeaponEquipped()
	{
		return PlayerPrefs.GetInt("WeaponEquipped", 0);
	}

	public static void SetWeaponEquipped()
	{
		// Writes 1 whatever weapon is meant, since the method takes no argument.
		PlayerPrefs.SetInt("WeaponEquipped", 1);
	}

	// One-based, as PlayerAttributesLoader and NewStoreScript read it.
	public static int getSelectedGun()
	{
		return PlayerPrefs.GetInt("SelectedGun", 1);
	}

	public static void setSelectedGun(int gun)
	{
		PlayerPrefs.SetInt("SelectedGun", gun);
	}

	public static bool getSquad(int index)
	{
		// Per-index flag, for example Squad0 for index 0. Unset reads as false.
		return PlayerPrefs.GetInt("Squad" + index, 0) == 1;
	}

	public static void setGunUpgrading(int gun, int value)
	{
		// Stores the given value under a per-gun key such as GunUpgrading2.
		PlayerPrefs.SetInt("GunUpgrading" + gun, value);
	}

	// Without a saved value, the first gun's minimum damage.
	public static float getAirGunAttack(string key)
	{
		// Uses the caller's key exactly as given, with no prefix added.
		return PlayerPrefs.GetFloat(key, STATCONSTANTS.GunMinDamage[0]);
	}

	public static int getAirStrikeLevel()
	{
		// Ability levels default to 0 on a fresh save.
		return PlayerPrefs.GetInt("AirStrikeLevel", 0);
	}

	public static int getMinesLevel()
	{
		return PlayerPrefs.GetInt("MinesLevel", 0);
	}

	public static int getInvisiabilityLevel()
	{
		return PlayerPrefs.GetInt("InvisiabilityLevel", 0);
	}

	public static float getAirGunDamage(int index)
	{
		// Before any save, the default is read from STATCONSTANTS.GunMinDamage at the same index.
		// An index outside that array therefore throws even with nothing stored.
		return PlayerPrefs.GetFloat("AirGunDamage" + index, STATCONSTANTS.GunMinDamage[index]);
	}

	public static void setAirGunDamage(int index, float damage)
	{
		PlayerPrefs.SetFloat("AirGunDamage" + index, damage);
	}

	public static int getAirGunDamageLevel(int index)
	{
		return PlayerPrefs.GetInt("AirGunDamageLevel" + index, 0);
	}

	public static void setAirGunDamageLevel(int index, int level)
	{
		PlayerPrefs.SetInt("AirGunDamageLevel" + index, level);
	}

	public static void upgradeAirGunDamage(int index, int step)
	{
		// Adds step to the current damage and raises the level counter by one. With a minimum of
		// 10 and a step of 5, the first upgrade saves damage 15 and level 1.
		setAirGunDamage(index, getAirGunDamage(index) + step);
		setAirGunDamageLevel(index, getAirGunDamageLevel(index) + 1);
	}

	public static float getAirGunZoom(int index)
	{
		// Zoom falls back to STATCONSTANTS.GunMinBarrel at the same index.
		return PlayerPrefs.GetFloat("AirGunZoom" + index, STATCONSTANTS.GunMinBarrel[index]);
	}

	public static void setAirGunZoom(int index, float zoom)
	{
		PlayerPrefs.SetFloat("AirGunZoom" + index, zoom);
	}

	public static int getAirGunZoomLevel(int index)
	{
		return PlayerPrefs.GetInt("AirGunZoomLevel" + index, 0);
	}

	public static void setAirGunZoomLevel(int index, int level)
	{
		PlayerPrefs.SetInt("AirGunZoomLevel" + index, level);
	}

	public static void upgradeAirGunZoom(int index, float step)
	{
		// Same two writes as upgradeAirGunDamage, but with a float step.
		setAirGunZoom(index, getAirGunZoom(index) + step);
		setAirGunZoomLevel(index, getAirGunZoomLevel(index) + 1);
	}

	public static float getAirGunCapacity(int index)
	{
		// Capacity falls back to STATCONSTANTS.GunMinEngine at the same index.
		return PlayerPrefs.GetFloat("AirGunCapacity" + index, STATCONSTANTS.GunMinEngine[index]);
	}

	public static void setAirGunCapacity(int index, float capacity)
	{
		PlayerPrefs.SetFloat("AirGunCapacity" + index, capacity);
	}

	public static int getAirGunCapacityLevel(int index)
	{
		return PlayerPrefs.GetInt("AirGunCapacityLevel" + index, 0);
	}

	public static void setAirGunCapacityLevel(int index, int level)
	{
		PlayerPrefs.SetInt("AirGunCapacityLevel" + index, level);
	}

	public static void upgradeAirGunCapacity(int index, int step)
	{
		// Same two writes as upgradeAirGunDamage, with an int step added to a float value.
		setAirGunCapacity(index, getAirGunCapacity(index) + step);
		setAirGunCapacityLevel(index, getAirGunCapacityLevel(index) + 1);
	}

	public static float getAirGunStability(int index)
	{
		// Stability falls back to STATCONSTANTS.GunMinArmor at the same index.
		return PlayerPrefs.GetFloat("AirGunStability" + index, STATCONSTANTS.GunMinArmor[index]);
	}

	public static void setAirGunStability(int index, float stability)
	{
		PlayerPrefs.SetFloat("AirGunStability" + index, stability);
	}

	public static int getAirGunStabilityLevel(int index)
	{
		return PlayerPrefs.GetInt("AirGunStabilityLevel" + index, 0);
	}

	public static void setAirGunStabilityLevel(int index, int level)
	{
		PlayerPrefs.SetInt("AirGunStabilityLevel" + index, level);
	}

	public static void upgradeAirGunStability(int index, float step)
	{
		// Same two writes as upgradeAirGunDamage, with a float step.
		setAirGunStability(index, getAirGunStability(index) + step);
		setAirGunStabilityLevel(index, getAirGunStabilityLevel(index) + 1);
	}

	#endregion

	#region Tutorials and first times (0 = not done, 1 = done)

	public static int getMovementtutorial()
	{
		// Most getters in this region return the raw int, so callers compare it with 1. Every
		// setter here takes no value and writes 1.
		return PlayerPrefs.GetInt("MovementTutorial", 0);
	}

	public static void setMovementtutorial()
	{
		PlayerPrefs.SetInt("MovementTutorial", 1);
	}

	public static int getFighttutorial()
	{
		return PlayerPrefs.GetInt("FightTutorial", 0);
	}

	public static void setfighttutorial()
	{
		PlayerPrefs.SetInt("FightTutorial", 1);
	}

	public static int GetFireExtinguisherTutorial()
	{
		return PlayerPrefs.GetInt("FireExtinguisherTutorial", 0);
	}

	public static void SetFireExtinguisherTutorial()
	{
		PlayerPrefs.SetInt("FireExtinguisherTutorial", 1);
	}

	public static int getcarttutorial()
	{
		return PlayerPrefs.GetInt("CartTutorial", 0);
	}

	public static void setcarttutorial()
	{
		PlayerPrefs.SetInt("CartTutorial", 1);
	}

	public static int getSuperMovetutorial()
	{
		return PlayerPrefs.GetInt("SuperMoveTutorial", 0);
	}

	public static void setSuperMoveTutorial()
	{
		PlayerPrefs.SetInt("SuperMoveTutorial", 1);
	}

	public static int getMagicMovetutorial()
	{
		return PlayerPrefs.GetInt("MagicMoveTutorial", 0);
	}

	public static void setMagicMovetutorial()
	{
		PlayerPrefs.SetInt("MagicMoveTutorial", 1);
	}

	public static int GetGunFireTutorial()
	{
		return PlayerPrefs.GetInt("GunFireTutorial", 0);
	}

	public static void SetGunFireTutorial()
	{
		PlayerPrefs.SetInt("GunFireTutorial", 1);
	}

	public static void SetGunRotateTutorial()
	{
		PlayerPrefs.SetInt("GunRotateTutorial", 1);
	}

	public static int getClimbTutorial()
	{
		return PlayerPrefs.GetInt("ClimbTutorial", 0);
	}

	public static void setClimbTutorial()
	{
		PlayerPrefs.SetInt("ClimbTutorial", 1);
	}

	public static void setHuntTutorial()
	{
		PlayerPrefs.SetInt("HuntTutorial", 1);
	}

	public static int getAxeTutorial()
	{
		return PlayerPrefs.GetInt("AxeTutorial", 0);
	}

	public static void setAxeTutorial()
	{
		PlayerPrefs.SetInt("AxeTutorial", 1);
	}

	public static bool getGameTutorialShowin()
	{
		// Bool form: true only when the stored value is exactly 1.
		return PlayerPrefs.GetInt("GameTutorialShown", 0) == 1;
	}

	public static void setGameTutorialShown()
	{
		PlayerPrefs.SetInt("GameTutorialShown", 1);
	}

	public static void setLevel3TutorialShown()
	{
		PlayerPrefs.SetInt("Level3TutorialShown", 1);
	}

	public static void setLevel5TutorialShown()
	{
		PlayerPrefs.SetInt("Level5TutorialShown", 1);
	}

	// The store tutorial is the one the menu store saves.
	public static bool getStoreTutorialShown()
	{
		return Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial();
	}

	public static void SetCineMaticHasPlayed()
	{
		PlayerPrefs.SetInt("CineMaticHasPlayed", 1);
	}

	public static int getMustDie()
	{
		// DoneLaserBlinking.Start reads this, and a value of 1 skips its distance check on the
		// must-die level.
		return PlayerPrefs.GetInt("MustDie", 0);
	}

	public static void setMustDie()
	{
		// DoneLaserBlinking writes this when the player comes within 3 units of the beam while the
		// tutorial flag is 1.
		PlayerPrefs.SetInt("MustDie", 1);
	}

	public static int getFirsTimeBomb()
	{
		// First-time flags read 0 until their setter writes 1.
		return PlayerPrefs.GetInt("FirstTimeBomb", 0);
	}

	public static void SetFirsTimeBomb()
	{
		PlayerPrefs.SetInt("FirstTimeBomb", 1);
	}

	public static int getFirstTimeGas()
	{
		return PlayerPrefs.GetInt("FirstTimeGas", 0);
	}

	public static void SetFirstTimeGas()
	{
		PlayerPrefs.SetInt("FirstTimeGas", 1);
	}

	public static int getFirstTimeKey()
	{
		return PlayerPrefs.GetInt("FirstTimeKey", 0);
	}

	public static void SetFirstTimeKey()
	{
		PlayerPrefs.SetInt("FirstTimeKey", 1);
	}

	public static int getCCTVFirstLevel()
	{
		return PlayerPrefs.GetInt("CCTVFirstLevel", 0);
	}

	public static void SetFirstLaserLevel()
	{
		PlayerPrefs.SetInt("FirstLaserLevel", 1);
	}

	#endregion
}
