/*
 * Stores completion flags for each tutorial in PlayerPrefs under fixed string keys. Every getter
 * reads an int with default 0, so a missing key means not completed and any non-zero value means
 * completed. Every setter writes 1 for true and 0 for false. The class has no instance state; all
 * members are static or constant. Writes go through PlayerPrefs, which keeps them in memory until
 * PlayerPrefs.Save or a normal quit.
 */
using UnityEngine;

public class Sniper3DTutorialPreferenceManager {
	/// <summary>
	/// Changing any key string makes previously saved progress unreachable, so players would see
	/// that tutorial again.
	/// </summary>
	private const string SNIPER3D_GAMEPLAY_TUTORIAL = "SNIPER3D_GAMEPLAY_TUTORIAL";
	private const string SNIPER3D_GAMEPLAY_TUTORIAL2 = "SNIPER3D_GAMEPLAY_TUTORIAL2";
	private const string SNIPER3D_GAMEPLAY_TUTORIAL3 = "SNIPER3D_GAMEPLAY_TUTORIAL3";
	
	private const string SNIPER3D_MENU_TUTORIAL = "SNIPER3D_MENU_TUTORIAL";
	
	private const string SNIPER3D_STORE_TUTORIAL = "SNIPER3D_STORE_TUTORIAL";
	private const string SNIPER3D_STORE_TUTORIAL_BUY_GUN = "SNIPER3D_STORE_TUTORIAL_BUY_GUN";
	private const string SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD = "SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD";
	private const string SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL = "SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL";
	private const string SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL = "SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL";
	
	public static bool GetHasBeenThroughGamePlayTutorial() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);
		// A stored 0 gives false; any other value, such as 1 or 2, gives true.
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughGamePlayTutorial(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL, 0);			
		}
	}
	
	public static bool GetHasBeenThroughGamePlayTutorial2() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughGamePlayTutorial2(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL2, 0);			
		}
	}
	
	public static bool GetHasBeenThroughGamePlayTutorial3() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughGamePlayTutorial3(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_TUTORIAL3, 0);			
		}
	}
	
	/// <summary>
	/// Sniper3DMenuTutorialManager.Start reads this flag to decide whether to run the menu
	/// tutorial.
	/// </summary>
	public static bool GetHasBeenThroughMenuTutorial() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_MENU_TUTORIAL, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughMenuTutorial(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_MENU_TUTORIAL, 0);			
		}
	}
	
	/// <summary>
	/// Sniper3DMenuTutorialManager sets this flag two seconds after the weapon swipe hint is
	/// requested.
	/// </summary>
	public static bool GetHasBeenThroughStoreTutorial() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL, 0);
		return (exists == 0) ? false : true;
	}
	
    public static void SetHasBeenThroughStoreTutorial(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL, 0);			
		}
	}
	
	/// <summary>
	/// Every GunBuyStoreTutorial step except the welcome checks this flag and skips itself once it
	/// is set.
	/// </summary>
	public static bool GetHasBeenThroughStoreTutorialBuyGun() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughStoreTutorialBuyGun(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_BUY_GUN, 0);			
		}
	}
	
	public static bool GetHasBeenThroughStoreTutorialHireSquad() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughStoreTutorialHireSquad(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_STORE_TUTORIAL_HIRE_SQUAD, 0);			
		}
	}
	
	/// <summary>
	/// The squad-change methods read and write the STICKYBOMB key, so they share stored state with
	/// anything else using that key.
	/// </summary>
	public static bool GetHasBeenThroughSquadChangeTutorial() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughSquadChangeTutorial(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_STICKYBOMB_TUTORIAL, 0);			
		}
	}
	/// <summary>
	/// The movement tutorial flag follows the same rule as the others: missing or 0 is false,
	/// anything else is true.
	/// </summary>
	public static bool GetHasBeenThroughGamePlayMovementTutorial() { 
		int exists = PlayerPrefs.GetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);
		return (exists == 0) ? false : true;
	}
    public static void SetHasBeenThroughGamePlayMovementTutorial(bool flag)
    {
		if (flag == true) {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 1);
		} else {
			PlayerPrefs.SetInt(SNIPER3D_GAMEPLAY_MOVEMENTTUTORIAL, 0);			
		}
	}
}
