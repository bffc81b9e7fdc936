using UnityEngine;

/// <summary>
/// Server preference, holds the constants for all the server based variables
/// </summary>

public class ServerPreference
{
	
	/// <summary>
	/// if the server weapon is Purchased.
	/// </summary>
	public const string SERVER_PURCAHSED_WEAPON_ID = "SERVER_PURCAHSED_WEAPON_ID";
	
	
	/// <summary>
	/// The DEFAUL t_ C.
	/// </summary>
	public const int DEFAULT_CASH = 1950;
	
    /// <summary>
	/// The SERVE r_ CAS h_ AMOUNT.
	/// </summary>
	public const string SERVER_CASH_AMOUNT = "SERVER_CASH_AMOUNT";  // This is current cash

	/// <summary>
	/// The DEFAUL t_ GOLD.
	/// </summary>
	public const int DEFAULT_GOLD = 5;

	/// <summary>
	/// The SERVE r_ GOL d_ AMOUNT.
	/// </summary>
	public const string SERVER_GOLD_AMOUNT = "SERVER_GOLD_AMOUNT";
	
	/// <summary>
	/// The DEFAUL t_ T.
	/// </summary>
	public const int DEFAULT_TP = 2;

	/// <summary>
	/// The SERVE r_ T p_ AMOUNT.
	/// </summary>
	public const string SERVER_TP_AMOUNT = "SERVER_TP_AMOUNT";
	
	/// <summary>
	/// The DEFAUL t_ K.
	/// </summary>
	public const int DEFAULT_KP = 0;

	/// <summary>
	/// The SERVE r_ K p_ AMOUNT.
	/// </summary>
	public const string SERVER_KP_AMOUNT = "SERVER_KP_AMOUNT";
	
	/// <summary>
	/// The DEFAUL t_ X.
	/// </summary>
	public const int DEFAULT_XP = 0;

	/// <summary>
	/// The SERVE r_ X p_ AMOUNT.
	/// </summary>
	public const string SERVER_XP_AMOUNT = "SERVER_XP_AMOUNT";

    #region Methods

	/// <summary>
	/// Gets the is weapon purchased.
	/// </summary>
	/// <returns><c>true</c>, if is weapon purchased was gotten, <c>false</c> otherwise.</returns>
	/// <param name="weaponId">Weapon identifier.</param>
	public static bool GetIsWeaponPurchased(int weaponId)
	{
		return PlayerPrefs.GetInt(SERVER_PURCAHSED_WEAPON_ID + weaponId, 0) > 0 ? true : false;
	}

	/// <summary>
	/// Sets the is weapon purchased.
	/// </summary>
	/// <param name="weaponId">Weapon identifier.</param>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public static void SetIsWeaponPurchased(int weaponId, bool flag)
	{
		if (flag == true)
		{
			PlayerPrefs.SetInt(SERVER_PURCAHSED_WEAPON_ID + weaponId, 1);
		}

		else
		{
			PlayerPrefs.SetInt(SERVER_PURCAHSED_WEAPON_ID + weaponId, 0);
		}
	}

	/// <summary>
	/// Gets the cash.
	/// </summary>
	/// <returns>The cash.</returns>
	public static int GetCash()
	{
		return PlayerPrefs.GetInt(SERVER_CASH_AMOUNT, DEFAULT_CASH);
	}

	/// <summary>
	/// Sets the cash.
	/// </summary>
	/// <param name="cash">Cash.</param>
	public static void SetCash(int cash)
	{
		PlayerPrefs.SetInt(SERVER_CASH_AMOUNT, cash);
	}

	/// <summary>
	/// Adds the cash.
	/// </summary>
	/// <param name="cash">Cash.</param>
	public static void AddCash(int cash)
	{
		PlayerPrefs.SetInt(SERVER_CASH_AMOUNT, GetCash() + cash);
	}

	/// <summary>
	/// Gets the gold.
	/// </summary>
	/// <returns>The gold.</returns>
	public static int GetGold()
	{
		return PlayerPrefs.GetInt(SERVER_GOLD_AMOUNT, DEFAULT_GOLD);
	}

	/// <summary>
	/// Sets the gold.
	/// </summary>
	/// <param name="gold">Gold.</param>
	public static void SetGold(int gold)
	{
		PlayerPrefs.SetInt(SERVER_GOLD_AMOUNT, gold);
	}

	/// <summary>
	/// Adds the gold.
	/// </summary>
	/// <param name="gold">Gold.</param>
	public static void AddGold(int gold)
	{
		PlayerPrefs.SetInt(SERVER_GOLD_AMOUNT, GetGold() + gold);
	}

	/// <summary>
	/// Gets the T.
	/// </summary>
	/// <returns>The T.</returns>
	public static int GetTP()
	{
		return PlayerPrefs.GetInt(SERVER_TP_AMOUNT, DEFAULT_TP);
	}

	/// <summary>
	/// Sets the T.
	/// </summary>
	/// <param name="Tp">Tp.</param>
	public static void SetTP(int Tp)
	{
		PlayerPrefs.SetInt(SERVER_TP_AMOUNT, Tp);
	}

	/// <summary>
	/// Adds the T.
	/// </summary>
	/// <param name="Tp">Tp.</param>
	public static void AddTP(int Tp)
	{
		PlayerPrefs.SetInt(SERVER_TP_AMOUNT, GetTP() + Tp);
	}

	/// <summary>
	/// Gets the k.
	/// </summary>
	/// <returns>The k.</returns>
	public static int GetKP()
	{
		return PlayerPrefs.GetInt(SERVER_KP_AMOUNT, DEFAULT_KP);
	}

	/// <summary>
	/// Sets the k.
	/// </summary>
	/// <param name="kp">Kp.</param>
	public static void SetKP(int kp)
	{
		PlayerPrefs.SetInt(SERVER_KP_AMOUNT, kp);
	}

	/// <summary>
	/// Adds the k.
	/// </summary>
	/// <param name="kp">Kp.</param>
	public static void AddKP(int kp)
	{
		PlayerPrefs.SetInt(SERVER_KP_AMOUNT, GetKP() + kp);
	}

	/// <summary>
	/// Gets the x.
	/// </summary>
	/// <returns>The x.</returns>
	public static int GetXP()
	{
		return PlayerPrefs.GetInt(SERVER_XP_AMOUNT, DEFAULT_XP);
	}

	/// <summary>
	/// Sets the x.
	/// </summary>
	/// <param name="xp">Xp.</param>
	public static void SetXP(int xp)
	{
		PlayerPrefs.SetInt(SERVER_XP_AMOUNT, xp);
	}

	/// <summary>
	/// Adds the x.
	/// </summary>
	/// <param name="xp">Xp.</param>
	public static void AddXP(int xp)
	{
		PlayerPrefs.SetInt(SERVER_XP_AMOUNT, GetXP() + xp);
	}
    #endregion
}
