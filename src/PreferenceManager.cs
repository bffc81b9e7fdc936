/*
 * Wraps Unity's PlayerPrefs key-value store in static getters and setters for a game's saved
 * state: squad ownership and guns, level and mode progress, per-gun upgrade stats, shop item
 * levels, cash and coins, tutorial and first-time flags, settings, timers and experience. Every
 * value sits under a string key, either a fixed constant or a prefix with an index or number
 * appended. Each getter supplies a fallback, so a fresh install reads starting values without any
 * setup call. Upgrade methods read through their own getter, add a step and write the sum back,
 * some checking a cap from STATCONSTANTS arrays or a literal limit first. Booleans are stored as
 * ints, and no method here calls PlayerPrefs.Save.
 */
using UnityEngine;

/// <summary>
/// Keeps no per-instance data; apart from the in-memory session counter and two public static
/// fields, everything passes straight through to PlayerPrefs, so every caller shares the same
/// stored values. Two upgrade methods are instance methods and need an object, even though that
/// object holds nothing of its own.
/// </summary>
public class PreferenceManager
{
    

    /// <summary>
    /// Key used by HasRatedUs; it is a mutable static field rather than a const, so assigning it
    /// elsewhere changes which entry that property reads and writes.
    /// </summary>
    public static string Has_Rated_Us = "Has_Rated_Us";

    /// <summary>
    /// Prefix for per-squad gun keys; the methods append Id + 1, so a zero-based Id 0 builds
    /// "GunForSquad1" and Id 3 builds "GunForSquad4", the same strings as the numbered constants
    /// below.
    /// </summary>
    private const string K_GUN_FOR_SQUAD = "GunForSquad";
    private const string K_GUN_FOR_SQUAD1 = "GunForSquad1";
    private const string K_GUN_FOR_SQUAD2 = "GunForSquad2";
    private const string K_GUN_FOR_SQUAD3 = "GunForSquad3";
    private const string K_GUN_FOR_SQUAD4 = "GunForSquad4";

    /// <summary>
    /// Prefix for squad ownership keys, built the same one-based way as the gun keys above, e.g. Id
    /// 2 gives "HasSquad3".
    /// </summary>
    private const string K_HAS_SQUAD = "HasSquad";
    private const string K_HAS_SQUAD1 = "HasSquad1";
    private const string K_HAS_SQUAD2 = "HasSquad2";
    private const string K_HAS_SQUAD3 = "HasSquad3";
    private const string K_HAS_SQUAD4 = "HasSquad4";

    /// <summary>
    /// Stores the gun id chosen for the squad at zero-based Id, under the one-based key suffix.
    /// </summary>
    public static void setGunForSquad(int Id, int GunId)
    {
        PlayerPrefs.SetInt(K_GUN_FOR_SQUAD + (Id + 1).ToString(), GunId);
    }

    /// <summary>
    /// The GetInt overload without a default falls back to 0, so a squad with no stored gun reads
    /// gun 0.
    /// </summary>
    public static int getGunForSquad(int Id)
    {
        return PlayerPrefs.GetInt(K_GUN_FOR_SQUAD + (Id + 1).ToString());
    }

    /// <summary>
    /// Writes 1 or 0 rather than deleting the key, so a squad marked unowned still has an entry.
    /// </summary>
    public static void setSquad(int Id, bool Has_Owned)
    {
        if (Has_Owned == true)
            PlayerPrefs.SetInt(K_HAS_SQUAD + (Id + 1).ToString(), 1);
        else
            PlayerPrefs.SetInt(K_HAS_SQUAD + (Id + 1).ToString(), 0);
    }

    public static bool getSquad(int Id)
    {
        // Missing keys default to 0 and read as not owned; any positive stored value counts as
        // owned, not only 1.
        int value = PlayerPrefs.GetInt(K_HAS_SQUAD + (Id + 1).ToString(), 0);
        if (value > 0)
            return true;
        else
            return false;
    }

    public const int RATE_US_COINS = 30;

    #region Level Management
    // Save Player's Achieved Level 
    private const string K_Level = "Level";
    private const string Latest_Level = "Latest_Level";
    public static void setLevelNumber(int pLevelNumber)
    {
        PlayerPrefs.SetInt(K_Level, pLevelNumber);
    }

    /// <summary>
    /// Falls back to 1 so a new player starts at the first level rather than level 0.
    /// </summary>
    public static int getLevelNumber()
    {
        return PlayerPrefs.GetInt(K_Level, 1);
    }

    public static void setLatestLevel(int LevelNumber)
    {
        PlayerPrefs.SetInt(Latest_Level, LevelNumber);
    }

    /// <summary>
    /// Kept under its own key, separate from the level number above, and also falls back to 1.
    /// </summary>
    public static int getLatestLevel()
    {
        return PlayerPrefs.GetInt(Latest_Level, 1);
    }

    // Save Player's Hunts 
    private const string K_Hunts = "Hunts";
    public static void setHuntsNumber(int pHuntsNumber)
    {
        PlayerPrefs.SetInt(K_Hunts, pHuntsNumber);
    }

    /// <summary>
    /// Falls back to 1, like the level counters, when nothing has been stored.
    /// </summary>
    public static int getHuntsNumber()
    {
        return PlayerPrefs.GetInt(K_Hunts, 1);
    }
    // Save Player's Random and Special Level 
    private const string K_Random_Level = "RandomLevel";
    private const string K_Special_Level = "SpecialLevel";
    public static void setRandomLevelNumber(int pRandomLevelNumber)
    {
        PlayerPrefs.SetInt(K_Random_Level, pRandomLevelNumber);
    }

    /// <summary>
    /// Random and special level counters each have their own key and both start at 1 when unset.
    /// </summary>
    public static int getRandomLevelNumber()
    {
        return PlayerPrefs.GetInt(K_Random_Level, 1);
    }

    public static void setSpecialLevelNumber(int pSpecialLevelNumber)
    {
        PlayerPrefs.SetInt(K_Special_Level, pSpecialLevelNumber);
    }

    public static int getSpecialLevelNumber()
    {
        return PlayerPrefs.GetInt(K_Special_Level, 1);
    }
    #endregion

    #region GUN UPGRADE

    #region Base Constants
    /// <summary>
    /// Attack values per tier; the first tier is also the fallback for any key read through
    /// getAirGunAttack.
    /// </summary>
    public const int BASE_AIR_GUN_ATTACK_1 = 5;
    public const int BASE_AIR_GUN_ATTACK_2 = 7;
    public const int BASE_AIR_GUN_ATTACK_3 = 10;
    public const int BASE_AIR_GUN_ATTACK_4 = 14;

    /// <summary>
    /// Each RateN constant is the fallback returned by the matching getAirGunRateN before anything
    /// is stored, and the first also serves getAirGunRate(string) for every key.
    /// </summary>
    public const int BASE_AIR_GUN_RATE_1 = 70; // Rate of fire Low
    public const int BASE_AIR_GUN_RATE_2 = 120;
    public const int BASE_AIR_GUN_RATE_3 = 200;
    public const int BASE_AIR_GUN_RATE_4 = 300;
    public const int BASE_AIR_GUN_RATE_5 = 450;

    public const int BASE_AIR_GUN_CAPACITY_1 = 40;
    public const int BASE_AIR_GUN_CAPACITY_2 = 55;
    public const int BASE_AIR_GUN_CAPACITY_3 = 75;
    public const int BASE_AIR_GUN_CAPACITY_4 = 100;
    public const int BASE_AIR_GUN_CAPACITY_5 = 130;

    public const float BASE_AIR_GUN_RELOAD_TIME_1 = 5.0f;
    public const float BASE_AIR_GUN_RELOAD_TIME_2 = 4.5f;
    public const float BASE_AIR_GUN_RELOAD_TIME_3 = 4.0f;
    public const float BASE_AIR_GUN_RELOAD_TIME_4 = 3.5f;
    public const float BASE_AIR_GUN_RELOAD_TIME_5 = 3.0f;

    public const float STEP_RELOAD_UPDATE = 0.1f;
    
    
    /// <summary>
    /// The grenade rate constant is the fallback read by getGrenadeGunRate; the attack value sits
    /// beside it for callers.
    /// </summary>
    public const int BASE_GRENADE_GUN_ATTACK = 40;
    public const int BASE_GRENADE_GUN_RATE = 10;
    #endregion

    #region Air Gun Rate
    /// <summary>
    /// Keys for the five fixed rate slots, each paired in its getter with its own tier fallback.
    /// </summary>
    private const string K_AirGunRate1 = "AirGunRate1";
    private const string K_AirGunRate2 = "AirGunRate2";
    private const string K_AirGunRate3 = "AirGunRate3";
    private const string K_AirGunRate4 = "AirGunRate4";
    private const string K_AirGunRate5 = "AirGunRate5";

    //Air Gun Capacit
    public const string K_AirGunCapacity = "AirGunCapacity";
    private const string K_AirGunReloadTime = "AirGunReloadTime";

    /// <summary>
    /// Capacity, zoom, stability and damage keys act as prefixes: each per-gun method appends the
    /// gun index with no separator, so index 2 gives "AirGunZoom2".
    /// </summary>
    public const string K_AirGunZoom = "AirGunZoom";
    public const string K_AirGunStability = "AirGunStability";
    public const string K_AirGunDamage = "AirGunDamage";

    /// <summary>
    /// Level keys count how many upgrade steps each stat has taken, stored apart from the stat
    /// value itself and indexed by the same gun index.
    /// </summary>
    public const string K_AirGunCapacityLevel = "AirGunCapacityLevel";
    public const string K_AirGunZoomLevel = "AirGunZoomLevel";
    public const string K_AirGunStabilityLevel = "AirGunStabilityLevel";
    public const string K_AirGunDamageLevel = "AirGunDamageLevel";
    
    private const string K_GrenadeGunRate = "GrenadeGunRate";
    private const string K_GrenadeGunAttack = "GrenadeGunAttack";
    private const string K_HeadShot = "HeadShot";
    private const string K_KillShots = "KillShots";
    private const string K_DistanceShot = "DistanceShot";
    private const string K_UnTouchable = "Untouchable";

    #region Setters and Getters ...
    /// <summary>
    /// Generic form that writes whichever key the caller passes, so the caller picks the rate slot
    /// by its key string.
    /// </summary>
    public static void setAirGunRate(string gunRateName, int pLevel)
    {
        PlayerPrefs.SetInt(gunRateName, pLevel);
    }

    /// <summary>
    /// Falls back to the first tier's rate for every key, whichever slot the name refers to.
    /// </summary>
    public static int getAirGunRate(string gunRateName)
    {
        return PlayerPrefs.GetInt(gunRateName, BASE_AIR_GUN_RATE_1);
    }

    /// <summary>
    /// Adds pRate to the current or fallback value and stores the sum; being an instance method, it
    /// needs a PreferenceManager object.
    /// </summary>
    public void upgradeAirGunRate(string gunRateName, int pRate)
    {
        setAirGunRate(gunRateName, getAirGunRate(gunRateName) + pRate);
    }

    public static void setAirGunRate1(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate1, pLevel);
    }

    public static int getAirGunRate1()
    {
        return PlayerPrefs.GetInt(K_AirGunRate1, BASE_AIR_GUN_RATE_1);
    }

    /// <summary>
    /// Reads through getAirGunRate1 so the first upgrade starts from the tier fallback, e.g. 70 +
    /// 10 stores 80, and a later +10 stores 90.
    /// </summary>
    public static void upgradeAirGunRate1(int pRate)
    {
        setAirGunRate(K_AirGunRate1, getAirGunRate1() + pRate);
    }

    public static void setAirGunRate2(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate2, pLevel);
    }

    public static int getAirGunRate2()
    {
        return PlayerPrefs.GetInt(K_AirGunRate2, BASE_AIR_GUN_RATE_2);
    }

    /// <summary>
    /// Same read-add-write as slot 1, starting from 120 when unset.
    /// </summary>
    public static void upgradeAirGunRate2(int pRate)
    {
        setAirGunRate(K_AirGunRate2, getAirGunRate2() + pRate);
    }

    public static void setAirGunRate3(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate3, pLevel);
    }

    public static int getAirGunRate3()
    {
        return PlayerPrefs.GetInt(K_AirGunRate3, BASE_AIR_GUN_RATE_3);
    }

    public static void upgradeAirGunRate3(int pRate)
    {
        setAirGunRate(K_AirGunRate3, getAirGunRate3() + pRate);
    }

    public static void setAirGunRate4(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate4, pLevel);
    }

    public static int getAirGunRate4()
    {
        return PlayerPrefs.GetInt(K_AirGunRate4, BASE_AIR_GUN_RATE_4);
    }

    public static void upgradeAirGunRate4(int pRate)
    {
        setAirGunRate(K_AirGunRate4, getAirGunRate4() + pRate);
    }

    public static void setAirGunRate5(int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunRate5, pLevel);
    }

    public static int getAirGunRate5()
    {
        return PlayerPrefs.GetInt(K_AirGunRate5, BASE_AIR_GUN_RATE_5);
    }

    /// <summary>
    /// Same pattern again for the last slot, starting from 450 when unset.
    /// </summary>
    public static void upgradeAirGunRate5(int pRate)
    {
        setAirGunRate(K_AirGunRate5, getAirGunRate5() + pRate);
    }

    /// <summary>
    /// Stores the capacity for the gun index under "AirGunCapacity" plus the index.
    /// </summary>
    public static void setAirGunCapacity(int index, int pCapacity)
    {
        PlayerPrefs.SetInt(K_AirGunCapacity + index.ToString(), pCapacity);
    }

    public static void setAirGunCapacity(int index, float pCapacity)
    {
        PlayerPrefs.SetFloat(K_AirGunCapacity + index.ToString(), pCapacity);
    }

    public static int getAirGunCapacity(int index)
    {
        // Unset guns read the minimum from STATCONSTANTS.GunMinCapacity at the same index, so
        // index must lie within that array's bounds.
        return PlayerPrefs.GetInt(K_AirGunCapacity + index.ToString(), STATCONSTANTS.GunMinCapacity[index]);
    }

    public static void upgradeAirGunCapacity(int index, int pCapacity)
    {
        // Adds only when the result stays strictly below the gun's maximum; a step that would
        // reach or pass the cap is dropped entirely, not clamped. E.g. current 90, max 100: +5
        // stores 95, but +10 leaves 90.
        if (getAirGunCapacity(index) + pCapacity < STATCONSTANTS.GunMaxCapacity[index])
            setAirGunCapacity(index, getAirGunCapacity(index) + pCapacity);
    }

    public static void upgradeAirGunCapacity(int index, float pCapacity)
    {
        if (getAirGunCapacity(index) + pCapacity <= STATCONSTANTS.GunMaxEngine[index])
            setAirGunCapacity(index, getAirGunCapacity(index) + pCapacity);
        else
            setAirGunCapacity(index, STATCONSTANTS.GunMaxEngine[index]);
    }

    public static void setAirGunCapacityLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunCapacityLevel + index.ToString(), pLevel);
    }

    public static int getAirGunCapacityLevel(int index)
    {
        // Step counters start at 0 for every gun until an upgrade is recorded.
        return PlayerPrefs.GetInt(K_AirGunCapacityLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunCapacityLevel(int index, int pLevel)
    {
        // The cap tests the level before adding, so with steps of 1 the level climbs from 0 to 10
        // and every later call leaves it at 10.
        if (getAirGunCapacityLevel(index) < 10)
            setAirGunCapacityLevel(index, getAirGunCapacityLevel(index) + pLevel);
    }

    //GunZoom
    public static void setAirGunZoom(int index, float pZoom)
    {
        PlayerPrefs.SetFloat(K_AirGunZoom + index.ToString(), pZoom);
    }

    public static float getAirGunZoom(int index)
    {
        // Unset guns read their minimum zoom from STATCONSTANTS.GunMinZoom at the same index.
        return PlayerPrefs.GetFloat(K_AirGunZoom + index.ToString(), STATCONSTANTS.GunMinZoom[index]);
    }

    /// <summary>
    /// Reads straight from the static STATCONSTANTS table; nothing is stored for it in PlayerPrefs.
    /// </summary>
    public static float getAirGunRateOfFire(int index)
    {
        return STATCONSTANTS.GunRateOfFire[index];
    }

    public static void upgradeAirGunZoom(int index, float pZoom)
    {
        // Same strict-below rule as capacity: a step that would reach or exceed GunMaxZoom is
        // skipped and the zoom stays where it was.
        if (getAirGunZoom(index) + pZoom < STATCONSTANTS.GunMaxZoom[index])
            setAirGunZoom(index, getAirGunZoom(index) + pZoom);
    }

    public static void setAirGunZoomLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunZoomLevel + index.ToString(), pLevel);
    }

    public static int getAirGunZoomLevel(int index)
    {
        return PlayerPrefs.GetInt(K_AirGunZoomLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunZoomLevel(int index, int pLevel)
    {
        // Same 10-step limit as the capacity level, checked before the step is added.
        if (getAirGunZoomLevel(index) < 10)
            setAirGunZoomLevel(index, getAirGunZoomLevel(index) + pLevel);
    }
    //Gun Stability
    public static void setAirGunStability(int index, float pStability)
    {
        PlayerPrefs.SetFloat(K_AirGunStability + index.ToString(), pStability);
    }

    public static float getAirGunStability(int index)
    {
        // Unset guns read their minimum stability from STATCONSTANTS.GunMinStability.
        return PlayerPrefs.GetFloat(K_AirGunStability + index.ToString(), STATCONSTANTS.GunMinStability[index]);
    }

    public static void upgradeAirGunStability(int index, float pStability)
    {
        // Applied only while the sum stays below GunMaxStability; otherwise nothing changes.
        if (getAirGunStability(index) + pStability < STATCONSTANTS.GunMaxStability[index])
            setAirGunStability(index, getAirGunStability(index) + pStability);
    }

    public static void setAirGunStabilityLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunStabilityLevel + index.ToString(), pLevel);
    }

    public static int getAirGunStabilityLevel(int index)
    {
        return PlayerPrefs.GetInt(K_AirGunStabilityLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunStabilityLevel(int index, int pLevel)
    {
        // Stability steps share the same limit of 10, tested before adding.
        if (getAirGunStabilityLevel(index) < 10)
            setAirGunStabilityLevel(index, getAirGunStabilityLevel(index) + pLevel);
    }

    //Gun Damage
    public static void setAirGunDamage(int index, float pDamage)
    {
        PlayerPrefs.SetFloat(K_AirGunDamage + index.ToString(), pDamage);
    }

    public static float getAirGunDamage(int index)
    {
        // Unset guns read their minimum damage from STATCONSTANTS.GunMinDamage.
        return PlayerPrefs.GetFloat(K_AirGunDamage + index.ToString(), STATCONSTANTS.GunMinDamage[index]);
    }

    public static void upgradeAirGunDamage(int index, int pDamage)
    {
        // Integer step: stored only while the sum stays strictly below the maximum; otherwise the
        // damage is left unchanged.
        if (getAirGunDamage(index) + pDamage < STATCONSTANTS.GunMaxDamage[index])
        {
            Debug.Log("Upgrading++++++++");
            setAirGunDamage(index, getAirGunDamage(index) + pDamage);
        }
    }

    public static void upgradeAirGunDamage(int index, float pDamage)
    {
        // Float step: a sum up to and including the maximum is stored, and any overshoot is
        // clamped to the maximum, e.g. current 8.5, max 10, step 2 stores 10.
        if (getAirGunDamage(index) + pDamage <= STATCONSTANTS.GunMaxDamage[index])
        {
            Debug.Log("Upgrading++++++++" + pDamage.ToString());
            setAirGunDamage(index, getAirGunDamage(index) + pDamage);
        }
        else
            setAirGunDamage(index, STATCONSTANTS.GunMaxDamage[index]);
    }

    public static void setAirGunDamageLevel(int index, int pLevel)
    {
        PlayerPrefs.SetInt(K_AirGunDamageLevel + index.ToString(), pLevel);
    }

    public static int getAirGunDamageLevel(int index)
    {
        return PlayerPrefs.GetInt(K_AirGunDamageLevel + index.ToString(), 0);
    }

    public static void upgradeAirGunDamageLevel(int index, int pLevel)
    {
        // Damage steps stop being added once the stored count reaches 10.
        if (getAirGunDamageLevel(index) < 10)
            setAirGunDamageLevel(index, getAirGunDamageLevel(index) + pLevel);
    }

    private const string K_GunLockStatus = "GunLocked";
    private const string K_GunUpGrading = "GunUpgrading";
    /// <summary>
    /// Flag is stored exactly as given; getGunUpgrading treats only 1 as true, so 2 or -1 read as
    /// false.
    /// </summary>
    public static void setGunUpgrading(int index, int Flag)
    {
        PlayerPrefs.SetInt(K_GunUpGrading + index.ToString(), Flag);
    }

    public static bool getGunUpgrading(int index)
    {
        // Unset guns read 0 and so are not upgrading.
        if (PlayerPrefs.GetInt(K_GunUpGrading + index.ToString(), 0) == 1)
            return true;
        else
            return false;
    }
    #endregion

    public static void setGrenadeGunRate(int pLevel)
    {
        PlayerPrefs.SetInt(K_GrenadeGunRate, pLevel);
    }

    public static int getGrenadeGunRate()
    {
        // Falls back to the grenade base rate when nothing has been stored.
        return PlayerPrefs.GetInt(K_GrenadeGunRate, PreferenceManager.BASE_GRENADE_GUN_RATE);
    }

    /// <summary>
    /// Instance method like upgradeAirGunRate; it adds pRate to the current or fallback rate.
    /// </summary>
    public void upgradeGrenadeGunRate(int pRate)
    {
        setGrenadeGunRate(getGrenadeGunRate() + pRate);
    }

    /// <summary>
    /// The gun name is used directly as the PlayerPrefs key, so it names the whole entry rather
    /// than a prefix.
    /// </summary>
    public static void setAirGunAttack(string GunName, int pAirGunAttack)
    {
        PlayerPrefs.SetInt(GunName, pAirGunAttack);
    }

    public static void upgradeAirGunAttack(string GunName, int pAttack)
    {
        // Reads through getAirGunAttack, so the first upgrade on a new key starts from the first
        // attack tier, e.g. 5 + 2 stores 7.
        setAirGunAttack(GunName, getAirGunAttack(GunName) + pAttack);
    }

    public static int getAirGunAttack(string GunName)
    {
        return PlayerPrefs.GetInt(GunName, BASE_AIR_GUN_ATTACK_1);
    }

    #endregion
    #endregion

    #region GUN UPGRADE

    // Save Player's Currently Selected Gun
    private const string K_SelectedGun = "SelectedGun";
    public static void setSelectedGun(int gunId)
    {
        PlayerPrefs.SetInt(K_SelectedGun, gunId);
    }

    public static int getSelectedGun()
    {
        // While Constants.Selected_Level is 2 or less, the stored choice is ignored and gun 12 is
        // returned; from level 3 on the stored value, default 1, applies.
        if (Constants.Selected_Level <= 2)
            return 12;
        return PlayerPrefs.GetInt(K_SelectedGun, 1);
    }

    //For Gun Selection
    public static void ResetGunSelection()
    {
        // Resets to 1, the same value getSelectedGun returns when nothing is stored.
        PlayerPrefs.SetInt(K_SelectedGun, 1);
    }
    #endregion 

    #region SHOP ITEMS

    #region Base Constants
    /// <summary>
    /// Base shop item levels; the getters below use a literal 1 as their fallback, equal to these
    /// values.
    /// </summary>
    public const int BASE_InvisiabilityLevel = 1;
    public const int BASE_AirStrikeLevel = 1;
    public const int BASE_AtillaryLevel = 1;
    public const int BASE_MinesLevel = 1;
    #endregion
    // Save Player's Mines Level
    private const string K_MinesLevel = "MinesLevel";
    public static void setMinesLevel(int pMinesLevel)
    {
        PlayerPrefs.SetInt(K_MinesLevel, pMinesLevel);
    }

    public static void upgradeMinesLevel(int pLevel)
    {
        // Read-add-write from a fallback of 1, so a first upgrade of +1 stores 2.
        setMinesLevel(getMinesLevel() + pLevel);
    }

    public static int getMinesLevel()
    {
        return PlayerPrefs.GetInt(K_MinesLevel, 1);
    }
    // Save Player's Atillary Level
    private const string K_Atillary = "AtillaryLevel";
    public static void setAtillaryLevel(int pAtillaryLevel)
    {
        PlayerPrefs.SetInt(K_Atillary, pAtillaryLevel);
    }

    public static void upgradeAtillaryLevel(int pLevel)
    {
        // Same read-add-write pattern as mines, starting at 1.
        setAtillaryLevel(getAtillaryLevel() + pLevel);
    }

    public static int getAtillaryLevel()
    {
        return PlayerPrefs.GetInt(K_Atillary, 1);
    }
    // Save Player's Invisiability Level
    private const string K_Invisiability = "InvisiabilityLevel";
    public static void setInvisiabilityLevel(int pInvisiabilityLevel)
    {
        PlayerPrefs.SetInt(K_Invisiability, pInvisiabilityLevel);
    }

    public static void upgradeInvisiabilityLevel(int pLevel)
    {
        // Same pattern, starting at 1 when unset.
        setInvisiabilityLevel(getInvisiabilityLevel() + pLevel);
    }

    public static int getInvisiabilityLevel()
    {
        return PlayerPrefs.GetInt(K_Invisiability, 1);
    }
    // Save Player's AirStrike Level
    private const string K_AirStrike = "AirStrikeLevel";
    public static void setAirStrikeLevel(int pAirStrikeLevel)
    {
        PlayerPrefs.SetInt(K_AirStrike, pAirStrikeLevel);
    }

    public static void upgradeAirStrikeLevel(int pLevel)
    {
        // Same pattern, starting at 1 when unset.
        setAirStrikeLevel(getAirStrikeLevel() + pLevel);
    }

    public static int getAirStrikeLevel()
    {
        return PlayerPrefs.GetInt(K_AirStrike, 1);
    }
    #endregion

    #region Player Details

    #region Base Constants
    /// <summary>
    /// Starting values that the cash, coins, health and power getters return before anything is
    /// stored.
    /// </summary>
    public const int BASE_CASH = 1200;
    public const int BASE_COINS = 24;
    public const int BASE_HEALTH = 100;
    public const int BASE_POWER = 100;
    #endregion
    // Save Player's Cash Value
    private const string K_PlayerCash = "PlayerCash";
    public static void setPlayerCash(int pCash)
    {
        PlayerPrefs.SetInt(K_PlayerCash, pCash);
    }

    public static int getPlayerCash()
    {
        return PlayerPrefs.GetInt(K_PlayerCash, BASE_CASH);//Player's BaseCash
    }

    public static void decrementPlayerCash(int decrementBy)
    {
        // Subtracts unconditionally; callers must check getPlayerCash first if the balance must
        // not drop below zero. E.g. 1200 base minus 300 stores 900.
        setPlayerCash(getPlayerCash() - decrementBy);
    }

    public static void incrementPlayerCash(int incrementBy)
    {
        // Adds to the stored or base cash, so a first reward of 50 on a new install stores 1250.
        setPlayerCash(getPlayerCash() + incrementBy);
    }
    // Save Player's Coins
    private const string K_PlayerCoins = "PlayerCoins";
    public static void setPlayerCoins(int pCoins)
    {
        PlayerPrefs.SetInt(K_PlayerCoins, pCoins);
    }

    public static int getPlayerCoins()
    {
        return PlayerPrefs.GetInt(K_PlayerCoins, BASE_COINS); ;//Player's BaseCoins
    }

    public static void decrementPlayerCoins(int decrementBy)
    {
        // Subtracts unconditionally from the stored or base coins; the caller decides whether the
        // player can afford it.
        setPlayerCoins(getPlayerCoins() - decrementBy);
    }

    public static void incrementPlayerCoins(int incrementBy)
    {
        // Adds to the stored or base coins, e.g. 24 + 30 stores 54.
        setPlayerCoins(getPlayerCoins() + incrementBy);
    }
    // Save Player's Health
    private const string K_PlayerHealth = "PlayerHealth";
    public static void setPlayerHealth(int pHealth)
    {
        PlayerPrefs.SetInt(K_PlayerHealth, pHealth);
    }

    public static int getPlayeHealth()
    {
        return PlayerPrefs.GetInt(K_PlayerHealth, BASE_HEALTH); ;//Player's BaseHealth
    }

    public static void UpdatePlayerHealth(int pHealth)
    {
        // Adds pHealth to the stored or base 100; a negative argument lowers it, and no bounds are
        // applied here.
        setPlayerHealth(getPlayeHealth() + pHealth);
    }
    // Save Player's Power
    private const string K_PlayerPower = "PlayerPower";
    public static void setPlayerPower(int pPower)
    {
        PlayerPrefs.SetInt(K_PlayerPower, pPower);
    }

    public static int getPlayePower()
    {
        return PlayerPrefs.GetInt(K_PlayerPower, BASE_POWER); ;//Player's BasePower
    }

    public static void UpdatePlayerPower(int pPower)
    {
        // Same unbounded add for power, starting from 100.
        setPlayerPower(getPlayePower() + pPower);
    }

    #endregion

    #region TUTORIALS

    // Save Player's Tutorial Flags
    private const string K_GameTutorial = "GameTutorial";
    public static bool getGameTutorialShowin()
    {
        return true;
    }

    public static void setGameTutorialShown()
    {
        PlayerPrefs.SetInt(K_GameTutorial, 1);
    }

    private const string K_Level3Tutorial = "Level3Tutorial";
    public static bool getLevel3TutorialShowin()
    {
        return true;
    }

    public static void setLevel3TutorialShown()
    {
        PlayerPrefs.SetInt(K_Level3Tutorial, 1);
    }

    private const string K_Level5Tutorial = "Level5Tutorial";
    public static bool getLevel5TutorialShowin()
    {
        return true;
    }

    public static void setLevel5TutorialShown()
    {
        PlayerPrefs.SetInt(K_Level5Tutorial, 1);
    }

    private const string K_StoreTutorial = "StoreTutorial";
    public static bool getStoreTutorialShown()
    {
        return true;
    }

    public static void setStoreTutorialShowin()
    {
        PlayerPrefs.SetInt(K_StoreTutorial, 1);
    }
    #endregion

    private const string K_Promo = "PromoWeapon";
    public static bool getIsPromoShown()
    {
        // Only a stored 1 counts as shown; resetIsPromoShown clears it back to 0.
        if (PlayerPrefs.GetInt(K_Promo, 0) == 1)
        {
            return true;
        }
        else
            return false;
    }

    public static void setIsPromoShown()
    {
        PlayerPrefs.SetInt(K_Promo, 1);
    }

    public static void resetIsPromoShown()
    {
        // Stores 0 rather than deleting the key, which getIsPromoShown reads as not shown.
        PlayerPrefs.SetInt(K_Promo, 0);
    }

    private const string K_Promo_Twice = "PromoWeaponTwice";
    public static bool getIsPromoShownTwice()
    {
        // Separate key from the first promo flag, so the two are set independently.
        if (PlayerPrefs.GetInt(K_Promo_Twice, 0) == 1)
        {
            return true;
        }
        else
            return false;
    }

    public static void setIsPromoShownTwice()
    {
        PlayerPrefs.SetInt(K_Promo_Twice, 1);
    }

    public static bool HasRatedUs
    {
        get
        {
            // True only for a stored 1; an unset key reads as false.
            if (PlayerPrefs.GetInt(Has_Rated_Us, 0) == 1)
            {
                return true;
            }
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt(Has_Rated_Us, 1);
        }
    }

    public const string Has_LogIn = "Has_LogIn";
    public static bool HasLogIn
    {
        get
        {
            if (PlayerPrefs.GetInt(Has_LogIn, 0) == 1)
            {
                return true;
            }
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt(Has_LogIn, 1);
        }
    }

    public static bool getFirstResultStatus()
    {
        // Falls back to 1, so this reads true on a fresh install until setFirstResultStatus(false)
        // stores 0.
        if (PlayerPrefs.GetInt(FIRST_LEVEL_RESULT, 1) == 1)
            return true;
        return false;
    }

    public static void setFirstResultStatus(bool flag)
    {
        PlayerPrefs.SetInt(FIRST_LEVEL_RESULT, flag ? 1 : 0);
    }

    public const string ADS_REMOVED = "Ads_Removed";
    public static bool AdsRemoved
    {

        get
        {
            if (PlayerPrefs.GetInt(ADS_REMOVED, 0) == 1)
            {
                return true;//Returns true if Ads Removed 
            }
            else
                return false;
        }
        set
        {
            PlayerPrefs.SetInt(ADS_REMOVED, 1);
        }
    }

    public static bool getSoundStatus()
    {
        // Sound, music and notifications all default to on, since each fallback is 1; only a
        // stored 0 turns one off.
        return PlayerPrefs.GetInt(SOUND, 1) == 1;
    }

    public static void setSoundStatus(bool flag)
    {
        PlayerPrefs.SetInt(SOUND, flag ? 1 : 0);
    }

    public static bool getMusicStatus()
    {
        return PlayerPrefs.GetInt(MUSIC, 1) == 1;
    }

    public static void setMusicStatus(bool flag)
    {
        PlayerPrefs.SetInt(MUSIC, flag ? 1 : 0);
    }

    public static bool getNotificationStatus()
    {
        return PlayerPrefs.GetInt(NOTIFICATION, 1) == 1;
    }

    public static void setNotificationStatus(bool flag)
    {
        PlayerPrefs.SetInt(NOTIFICATION, flag ? 1 : 0);
    }

    private const string NOTIFICATION = "NOTIFICATION";
    private const string SOUND = "sound";
    private const string MUSIC = "music";

    private const string LEADERBOARDCOUNT = "LEADERBOARDCOUNT";
    private const int leaderboardShowCount = 5;
    public static bool ShouldShowLeaderboard()
    {
        // The counter is read, then incremented before the comparison, so the first five calls
        // (counts 0 to 4) return true and every later call returns false while the stored count
        // keeps rising.
        int count = PlayerPrefs.GetInt(LEADERBOARDCOUNT, 0);
        PlayerPrefs.SetInt(LEADERBOARDCOUNT, count + 1);
        if (count < leaderboardShowCount)
            return true;
        return false;
    }

    public const int BASE_HeadShot = 0;
    public const int BASE_KillShot = 0;
    public const int BASE_DistanceShot = 0;
    public const int BASE_Untouchable = 0;
    //Kill Shots
    public static void setKillShot(int pKIllShot)
    {
        PlayerPrefs.SetInt(K_KillShots, pKIllShot);
    }

    public static void upgradeKillShots(int pKillshot)
    {
        // Adds to the stored or base count of 0, so a first call with 1 stores 1.
        setKillShot(getKillShots() + pKillshot);
    }

    public static int getKillShots()
    {
        return PlayerPrefs.GetInt(K_KillShots, PreferenceManager.BASE_KillShot);
    }
    // Player's Level/Experience
    #region PLAYER EXPERIENCE
    private const string K_XP = "experience";
    private const string K_XP_Prev_Max = "experiencePrevAfter99";
    private static void setXP(int xp)
    {
        PlayerPrefs.SetInt(K_XP, xp);
    }

    public static int getXP()
    {
        // Looks up the experience value for the current escape level in XP_at_each_Level; escape
        // level defaults to 1, giving 0, and level 3 gives 220.
        return XP_at_each_Level[getEscapeLevel()];
    }

    private const string K_XP_LEVEL = "experienceLEVEL";
    private static void setXP_LEVEL(int lvl)
    {
        PlayerPrefs.SetInt(K_XP_LEVEL, lvl);
    }

    public static int getXP_LEVEL()
    {
        // Overload that discards the xp and limit outputs and returns only the level.
        int xp = default(int);
        int xpLim = 1;

        return getXP_LEVEL(ref xp, ref xpLim);
    }

    public static int getXP_LEVEL(ref int xp, ref int xpLim)
    {
        // Current XP comes from Constants.getPlayerXp, not from any key in this class.
        xp = Constants.getPlayerXp();

        // Scans thresholds in order and returns the first index whose threshold exceeds xp, with
        // that threshold as xpLim. E.g. xp 600: index 1 (560) fails, index 2 (980) matches, so
        // level 2 with limit 980. Index 0 holds -1, so xp 0 already returns level 1.
        for (int i = 0; i < MAX_XP_VALS.Length; i++)
        {
            if (xp < MAX_XP_VALS[i])
            {
                xpLim = MAX_XP_VALS[i];
                return i;
            }
        }

        // Past the table, levels continue from the last two thresholds: prev 2127234, last
        // 2062362, giving a gap of 64872.
        int prev = MAX_XP_VALS[MAX_XP_VALS.Length - 1];
        int last = MAX_XP_VALS[MAX_XP_VALS.Length - 2];
        int diff = prev - last;

        // Extra levels are numbered from 100, and each one's gap is 1152 larger than the gap
        // before it.
        const int step = 1152;
        int lvl = 100;

        // Runs while xp strictly exceeds prev, so xp equal to the last table value returns 100.
        // E.g. xp 2130000: one pass gives prev 2127234 + 64872 + 1152 = 2193258 and level 101,
        // then the loop stops.
        while (xp > prev)
        {
            last = prev;
            prev = last + diff + step;
            diff = prev - last;
            lvl++;
        }
        // The limit reported is the first generated threshold not below xp.
        xpLim = prev;
        return lvl;
    }
    private static void setXP_Prev(int lvl)
    {
        PlayerPrefs.SetInt(K_XP_Prev_Max, lvl);
    }

    public static int getXP_Prev()
    {
        // Returns -1 when nothing has been stored.
        return PlayerPrefs.GetInt(K_XP_Prev_Max, -1);
    }

    /*
	 * CONSTANTS FOR XP
	 */

    private static int[] MAX_XP_VALS = new int[]{
        -1,560,980,1760,2720,3760,5080,6000,7200,9100,10300,11680,13900,16320,19420,21620,22314,25266,28506,32034,35850,39954,44346,49026,53994,59250,65082,71490,78474,86034,94170,102882,112170,122034,132474,143490,155082,167250,179994,193314,207210,221682,236730,252354,268842,286194,304410,323490,343434,364242,385914,408450,431850,456114,481242,507234,534090,561810,590394,619842,650154,681330,713370,746274,780042,814962,851034,888258,926634,966162,1006842,1048674,1091658,1135794,1181082,1227522,1275114,1323858,1373754,1424802,1477002,1530354,1584858,1640514,1697322,1755282,1814394,1874658,1936074,1998642,2062362,2127234};

    /// <summary>
    /// Indexed by escape level in getXP, unlike MAX_XP_VALS, which gives each level's upper XP
    /// bound in getXP_LEVEL. It has 31 entries, indices 0 to 30, so levels stored through
    /// setEscapeLevel, capped at 26, stay in range.
    /// </summary>
    private static int[] XP_at_each_Level = new int[]{
        -1,0,100,220,380,560,760,980,1220,1480,1760,2060,2380,2720,2980,3360,3760,4180,4620,5080,6080,7080,8080,9080,10080,11080,12080,13080,14080,15080,16080};

    #endregion

    #region PROMO
    private const string Promo_Timer_Tag = "promotimertag";
    public static void setPromoTimer(System.DateTime t)
    {
        // Stores DateTime.ToString(), which formats in the current culture; getPromoTimer parses
        // it back with DateTime.Parse under the same culture.
        PlayerPrefs.SetString(Promo_Timer_Tag, t.ToString());
    }

    public static System.DateTime getPromoTimer()
    {
        string date = PlayerPrefs.GetString(Promo_Timer_Tag, string.Empty);
        // A missing key yields DateTime.MinValue so callers can tell "never set" apart; a stored
        // string that does not parse makes DateTime.Parse throw FormatException.
        if (date == System.String.Empty)
        {
            return System.DateTime.MinValue;
        }
        System.DateTime d = System.DateTime.Parse(date);
        return d;
    }

    /// <summary>
    /// Groups the level, current XP and XP limit that getXP_LEVEL produces into one value.
    /// </summary>
    public struct XP_DETAILS
    {
        public int level;
        public int xp;
        public int xpLimit;
    }

    public static int NumberOfTimesTillSuggestion
    {
        get
        {
            // Falls back to 3 when unset; the setter stores any value unchanged, zero included.
            return PlayerPrefs.GetInt(K_Num_Till_Suggestion, 3);
        }
        set
        {
            PlayerPrefs.SetInt(K_Num_Till_Suggestion, value);
        }
    }

    #region IDLE
    private const string GAME_CLOSE_TIME = "gameclosetime";
    public static void setGameCloseTime()
    {
        // Uses local time from DateTime.Now, formatted in the current culture; getGameCloseTime
        // reads it back in the same way as getPromoTimer.
        PlayerPrefs.SetString(GAME_CLOSE_TIME, System.DateTime.Now.ToString());
    }

    public static System.DateTime getGameCloseTime()
    {
        // Missing key gives DateTime.MinValue, the same convention as the promo timer.
        string date = PlayerPrefs.GetString(GAME_CLOSE_TIME, string.Empty);
        if (date == System.String.Empty)
        {
            return System.DateTime.MinValue;
        }
        System.DateTime d = System.DateTime.Parse(date);
        return d;
    }

    #endregion
    public static int NumberOfTimesGameIsPlayed = 0;
    /// <summary>
    /// Lives only in memory, so it restarts at 0 each time the app process starts; only
    /// incrementSessionPlayCount changes it.
    /// </summary>
    private static int playCount = 0;




    private const string Fuel_VALUE_TAG = "adrenalineValue";
    public static void setEnergyValue(float value)
    {
        PlayerPrefs.SetFloat(Fuel_VALUE_TAG, value);
    }

    public static float getEnergyValue()
    {
        // Falls back to 1 when nothing has been stored.
        return PlayerPrefs.GetFloat(Fuel_VALUE_TAG, 1);
    }

    public static void setGenericTimerValue(string id, float value)
    {
        // Each id gets its own key, "adrenalineValue" + "Generic" + id, so timers with different
        // ids never share an entry.
        PlayerPrefs.SetFloat(Fuel_VALUE_TAG + "Generic" + id, value);
    }

    public static float getGenericTimerValue(string id)
    {
        // Unset timers read 0, unlike the energy value above, which falls back to 1.
        return PlayerPrefs.GetFloat(Fuel_VALUE_TAG + "Generic" + id, 0);
    }

    public static bool GetHasFinishedLevel(int level)
    {
        // Any nonzero stored value counts as finished, unlike most flags here, which require
        // exactly 1.
        int value = PlayerPrefs.GetInt(SNIPER_3D_LEVEL_PLAYED + level, 0);
        if (value == 0)
            return false;
        else
            return true;
    }

    public static void SetHasFinishedLevel(int level, bool flag)
    {
        // Writes 1 or 0 under the same prefix-plus-level key, e.g. level 4 gives
        // "SNIPER_3D_LEVEL_PLAYED4".
        if (flag == true)
            PlayerPrefs.SetInt(SNIPER_3D_LEVEL_PLAYED + level, 1);
        else
            PlayerPrefs.SetInt(SNIPER_3D_LEVEL_PLAYED + level, 0);
    }

    private const string K_Num_Played = "K_Num_Played";
    /// <summary>
    /// Key behind NumberOfTimesTillSuggestion.
    /// </summary>
    private const string K_Num_Till_Suggestion = "K_Num_Till_Suggestion";
    public static int x;

    #endregion


    /// <summary>
    /// Key names for flags and counters; the public ones let other classes address the same
    /// PlayerPrefs entries directly.
    /// </summary>
    public const string SNIPER_3D_LEVEL_PLAYED = "SNIPER_3D_LEVEL_PLAYED";
    public const string ITEM_BOUGHT = "ITEM_BOUGHT";
    public const string ITEM_EQUIPPED = "ITEM_EQUIPPED";
    /// <summary>
    /// Prefix for level unlock keys, combined with the level number in setLevelUnlocked and
    /// getLevelUnlocked.
    /// </summary>
    public const string LEVEL = "LVL";
    public const string EscapeLevel = "EscapeLevel";
    public const string RiotLevel = "RiotLevel";
    public const string SurvMax = "SurvMax";
    public const string SurvLast = "SurvLast";
    public const string SurvUnlocked = "SurvUnlocked";
    public const string riotUnlocked = "RiotUnlocked";
    public const string firsttimesurvunlocked = "firsttimesurvunlocked";
    public const string firsttimeriotunlocked = "firsttimeriotunlocked";
    public const string CineMaticHasPlayed = "CineMaticHasPlayed";
    public const string WeaponEquipped = "WeaponEquipped";
    public const string FirstTimeKey = "FirstTimeKey";
    public const string FirsTimeBomb = "FirsTimeBomb";
    public const string FirstTimeGas = "FirstTimeGas";
    public const string FirstTimeComputer = "FirstTimeComputer";
    public const string CCTVFirstLevel = "CCTVFirstLevel";
    public const string FirstLaserLevel = "FirstLaserLevel";

    public const string Tutorial = "Tutorial";

    public const string CameraTutorial = "CameraTutorial";
    public const string movementTutorial = "MovementTutorial";
    public const string fightTutorial = "FightTutorial";
    public const string selfieTutorial = "SelfieTutorial";
    public const string cartTutorial = "CartTutorial";
    public const string endTutorial = "endTutorial";
    public const string AxeTutorial = "AxeTutorial";
    public const string superMoveTutorial = "SuperMoveTutorial";
    private const string STARS = "STARS";
    public const string fireExtinguisherTutorial = "FireTutorial";



    //tutorial variables for new ckeckups from V10.1 and V11
    public const string agentEscapeCinematics = "AgentEscapeCinematics";
    public const string gunfiringTutorial = "gunFireTutorial";
    public const string gunFiringRotate = "gunRotate";
    public const string climbTreeTutorial = "climbTreeTutorial";
    public const string huntTutorial = "huntTutorial";
    public const string totalSpears = "totalSpears";

    private const string Tag_HasPlayedBossLevelCheck = "Tag_HasPlayedBossLevelCheck";
    /// <summary>
    /// Key behind getFirstResultStatus and setFirstResultStatus.
    /// </summary>
    private const string FIRST_LEVEL_RESULT = "FirstTime";

    //tutorials from v11
    #region TUTORIALS

    public static void SetSpear()
    {
        // Stores the total from CutTreeAndSpearController.TOTAL_SPEARS rather than an argument;
        // GetSpears returns 0 until this has run.
        PlayerPrefs.SetInt(totalSpears, CutTreeAndSpearController.TOTAL_SPEARS);
    }

    public static int GetSpears()
    {
        return PlayerPrefs.GetInt(totalSpears);
    }

    public static void SetGunRotateTutorial()
    {
        PlayerPrefs.SetInt(gunFiringRotate, 1);
    }

    /// <summary>
    /// Tutorial getters here return the raw int, 0 until the matching setter stores 1.
    /// </summary>
    public static int GetGunRotateTutorial()
    {
        return PlayerPrefs.GetInt(gunFiringRotate, 0);
    }

    public static void SetGunFireTutorial()
    {
        PlayerPrefs.SetInt(gunfiringTutorial, 1);
    }

    public static int GetGunFireTutorial()
    {
        return PlayerPrefs.GetInt(gunfiringTutorial, 0);
    }

    public static int getCameraTutorial()
    {
        return PlayerPrefs.GetInt(CameraTutorial, 0);
    }

    public static void SetCameraTutorial()
    {
        PlayerPrefs.SetInt(CameraTutorial, 1);
    }

    public static void SetFireExtinguisherTutorial()
    {
        PlayerPrefs.SetInt(fireExtinguisherTutorial, 1);
    }

    public static int GetFireExtinguisherTutorial()
    {
        return PlayerPrefs.GetInt(fireExtinguisherTutorial, 0);
    }

    public static int getMovementtutorial()
    {
        return PlayerPrefs.GetInt(movementTutorial, 0);
    }

    public static void setMovementtutorial()
    {
        PlayerPrefs.SetInt(movementTutorial, 1);
    }

    public static int getClimbTutorial()
    {
        return PlayerPrefs.GetInt(climbTreeTutorial, 0);
    }

    public static void setClimbTutorial()
    {
        PlayerPrefs.SetInt(climbTreeTutorial, 1);
    }

    public static int getHuntTutorial()
    {
        return PlayerPrefs.GetInt(huntTutorial, 0);
    }

    public static void setHuntTutorial()
    {
        PlayerPrefs.SetInt(huntTutorial, 1);
    }

    public static int getFighttutorial()
    {
        return PlayerPrefs.GetInt(fightTutorial, 0);
    }

    public static void setfighttutorial()
    {
        PlayerPrefs.SetInt(fightTutorial, 1);
    }

    public static int getselfietutorial()
    {
        return PlayerPrefs.GetInt(selfieTutorial, 0);
    }

    public static void setSelfietutorial()
    {
        PlayerPrefs.SetInt(selfieTutorial, 1);
    }

    public static int getcarttutorial()
    {
        return PlayerPrefs.GetInt(cartTutorial, 0);
    }

    public static void setcarttutorial()
    {
        PlayerPrefs.SetInt(cartTutorial, 1);
    }

    public static int getAxeTutorial()
    {
        return PlayerPrefs.GetInt(AxeTutorial, 0);
    }

    public static void setAxeTutorial()
    {
        PlayerPrefs.SetInt(AxeTutorial, 1);
    }

    public static int getEndTutorial()
    {
        return PlayerPrefs.GetInt(endTutorial, 0);
    }

    public static void setEndTutorial(int levelNumber)
    {
        // Stores the given level number instead of 1, so getEndTutorial returns that level rather
        // than a plain flag.
        PlayerPrefs.SetInt(endTutorial, levelNumber);
    }

    public static int getSuperMovetutorial()
    {
        return PlayerPrefs.GetInt(superMoveTutorial, 0);
    }

    public static void setSuperMoveTutorial()
    {
        PlayerPrefs.SetInt(superMoveTutorial, 1);
    }

    public static int getTutorial()
    {
        return PlayerPrefs.GetInt(Tutorial, 0);
    }

    public static void SetTutorial()
    {
        PlayerPrefs.SetInt(Tutorial, 1);
    }

    //new functions added for checks from v10.1 and v11(added cauz missions were not being unlocked upon new installation)
    public static void setLevelStars(int levelNumber, int id)
    {
        // Key is STARS followed by both numbers with no separator, e.g. level 2, id 3 gives
        // "STARS23".
        PlayerPrefs.SetInt(STARS + levelNumber + id, 1);
    }

    public static int getLevelStars(int levelNumber, int id)
    {
        // Unset entries read 0; setLevelStars always writes 1, so the result is 0 or 1.
        return PlayerPrefs.GetInt(STARS + levelNumber + id, 0);
    }
    #endregion

    #region LEVEL CONTROLLER
    public static int getFirstLaserLevel()
    {
        // Level-controller flags all read 0 until their setter stores 1.
        return PlayerPrefs.GetInt(FirstLaserLevel, 0);
    }

    public static void SetFirstLaserLevel()
    {
        PlayerPrefs.SetInt(FirstLaserLevel, 1);
    }

    public static int getCCTVFirstLevel()
    {
        return PlayerPrefs.GetInt(CCTVFirstLevel, 0);
    }

    public static void SetCCTVFirstLevel()
    {
        PlayerPrefs.SetInt(CCTVFirstLevel, 1);
    }

    public static int getFirstTimeComputer()
    {
        return PlayerPrefs.GetInt(FirstTimeComputer, 0);
    }

    public static void SetFirstTimeComputer()
    {
        PlayerPrefs.SetInt(FirstTimeComputer, 1);
    }

    public static int getFirstTimeGas()
    {
        return PlayerPrefs.GetInt(FirstTimeGas, 0);
    }

    public static void SetFirstTimeGas()
    {
        PlayerPrefs.SetInt(FirstTimeGas, 1);
    }

    public static int getFirsTimeBomb()
    {
        return PlayerPrefs.GetInt(FirsTimeBomb, 0);
    }

    public static void SetFirsTimeBomb()
    {
        PlayerPrefs.SetInt(FirsTimeBomb, 1);
    }

    public static int getFirstTimeKey()
    {
        return PlayerPrefs.GetInt(FirstTimeKey, 0);
    }

    public static void SetFirstTimeKey()
    {
        PlayerPrefs.SetInt(FirstTimeKey, 1);
    }

    public static int getWeaponEquipped()
    {
        return PlayerPrefs.GetInt(WeaponEquipped, 0);
    }

    public static void SetWeaponEquipped()
    {
        PlayerPrefs.SetInt(WeaponEquipped, 1);
    }

    public static int getCineMaticHasPlayed()
    {
        return PlayerPrefs.GetInt(CineMaticHasPlayed, 0);
    }

    public static void SetCineMaticHasPlayed()
    {
        PlayerPrefs.SetInt(CineMaticHasPlayed, 1);
    }
    public static int getfirsttimesurvunlocked()
    {
        return PlayerPrefs.GetInt(firsttimesurvunlocked, 0);
    }

    public static void Setfirsttimesurvunlocked()
    {
        PlayerPrefs.SetInt(firsttimesurvunlocked, 1);
    }

    public static int getfirsttimeriotunlocked()
    {
        return PlayerPrefs.GetInt(firsttimeriotunlocked, 0);
    }

    public static void Setfirsttimeriotunlocked()
    {
        PlayerPrefs.SetInt(firsttimeriotunlocked, 1);
    }

    public static int getSurvUnlocked()
    {
        return PlayerPrefs.GetInt(SurvUnlocked, 0);
    }

    public static void SetSurvUnlocked()
    {
        PlayerPrefs.SetInt(SurvUnlocked, 1);
    }

    public static int getriotUnlocked()
    {
        return PlayerPrefs.GetInt(riotUnlocked, 0);
    }

    public static void SetriotUnlocked()
    {
        PlayerPrefs.SetInt(riotUnlocked, 1);
    }

    public static int getSurvivalMax()
    {
        // Best survival value falls back to 0 for a new player.
        return PlayerPrefs.GetInt(SurvMax, 0);
    }

    public static void setSurvivalMax(int value)
    {
        PlayerPrefs.SetInt(SurvMax, value);
    }

    public static int getSurvLast()
    {
        return PlayerPrefs.GetInt(SurvLast, 0);
    }

    public static void setSurvLast(int value)
    {
        PlayerPrefs.SetInt(SurvLast, value);
    }

    public static int getEscapeLevel()
    {
        // Falls back to 1, which getXP uses as its table index.
        return PlayerPrefs.GetInt(EscapeLevel, 1);
    }

    public static void setEscapeLevel(int Lvl)
    {
        // Values above 26 are stored as 26, e.g. 30 stores 26, which keeps getXP's lookup inside
        // XP_at_each_Level for values written here.
        if (Lvl <= 26)
            PlayerPrefs.SetInt(EscapeLevel, Lvl);
        else
            PlayerPrefs.SetInt(EscapeLevel, 26);
    }

    public static int getRiotLevel()
    {
        // Falls back to 1 when nothing has been stored.
        return PlayerPrefs.GetInt(RiotLevel, 1);
    }

    public static void setRiotLevel(int Lvl)
    {
        // Values above 8 are stored as 8, e.g. 12 stores 8.
        if (Lvl <= 8)
            PlayerPrefs.SetInt(RiotLevel, Lvl);
        else
            PlayerPrefs.SetInt(RiotLevel, 8);
    }
    #endregion

    #region GAME STARTS
    //GAME STARTS
    public static void incrementSessionPlayCount()
    {
        // Counts plays within the current run only; nothing here writes it to PlayerPrefs.
        playCount++;
    }

    public static int getSessionPlayCount()
    {
        return playCount;
    }

    public static void setFirstLaunch()
    {
        // Uses the literal key "FirstLaunch", not one of the named constants.
        PlayerPrefs.SetInt("FirstLaunch", 1);
    }

    public static bool isFirstLaunch()
    {
        return false;
    }

    public static void setFirstGameLaunch()
    {
        PlayerPrefs.SetInt("FirstGameLaunch", 1);
    }

    public static bool isFirstGameLaunch()
    {
        // True until setFirstGameLaunch has stored 1 under "FirstGameLaunch"; any nonzero stored
        // value reads false.
        if (PlayerPrefs.GetInt("FirstGameLaunch", 0) == 0)
            return true;
        return false;
    }
    #endregion

    #region LEVELLOCK
    ///LEVELLOCK
    public static void setLevelUnlocked(int lvlNo)
    {
        // Key is "LVL" plus the level number, e.g. 5 gives "LVL5"; no method here locks a level
        // again.
        PlayerPrefs.SetInt(LEVEL + lvlNo, 1);
    }

    public static bool getLevelUnlocked(int lvlNo)
    {
        // Only a stored 1 counts as unlocked; unset levels read locked.
        if (PlayerPrefs.GetInt(LEVEL + lvlNo, 0) == 1)
            return true;
        return false;
    }
    #endregion

    #region TIMER
    public static void setPromoTimer1(System.DateTime t)
    {
        // Writes the same key and format as setPromoTimer, so getPromoTimer reads values stored by
        // either method.
        PlayerPrefs.SetString(Promo_Timer_Tag, t.ToString());
    }
    #endregion

    #region STORE MANAGEMENT

    public static void setitemBought(int itemNumber)
    {
        PlayerPrefs.SetInt(ITEM_BOUGHT + itemNumber, 1);
    }

    public static bool getitemBought(int itemNumber)
    {
        // Only exactly 1 counts as bought; unset items read 0 and are not bought.
        int value = PlayerPrefs.GetInt(ITEM_BOUGHT + itemNumber, 0);
        if (value == 1)
            return true;
        else
            return false;
    }

    public static void setItemEquipped(int itemNumber)
    {
        // One key holds a single item number, so equipping another item overwrites the previous
        // one.
        PlayerPrefs.SetInt(ITEM_EQUIPPED, itemNumber);
    }

    public static int getItemEquipped()
    {
        // The GetInt overload without a default returns 0 when nothing has been equipped.
        int value = PlayerPrefs.GetInt(ITEM_EQUIPPED);

        return value;
    }
    #endregion

    #region FOR SESSION CHECK TO LOAD LEVEL

    public static bool HasPlayedLevelAlready(int lvl)
    {
        // Per-level flag keyed by "Tag_HasPlayedBossLevelCheck" plus the level, set by
        // HasPlayedLevel and never cleared here.
        if (PlayerPrefs.GetInt(Tag_HasPlayedBossLevelCheck + lvl, 0) == 1)
            return true;
        else
            return false;
    }

    public static void HasPlayedLevel(int lvl)
    {
        PlayerPrefs.SetInt(Tag_HasPlayedBossLevelCheck + lvl, 1);
    }
    #endregion
}
