/*
 * Drives the gun store screen. Choosing a gun slot fills its stat bars, shows its model and sets
 * the equip, buy or level-needed controls from its unlock state and the player's latest level.
 * Buying checks coins or cash against the gun's price, deducts it, records the purchase and
 * unlocks the gun; when funds fall short it opens the in-app screen and preselects the packs that
 * would cover the price. gunMoveCounter holds the shown slot and is read by the buy, equip and
 * status code, so onSniperButton or ChangeGun must set it first. A store tutorial is advanced at
 * several steps until its buy-gun flag is stored.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;
//<h3> Handles all theGUI operations for the store.</h3>

//<p> This script has all the functionality for the store like upgrading of the gun, buying of the gun, changing of the gun. </p>

public class NewStoreScript : MonoBehaviour
{
		/// <summary> 
		///The weapon database that has all the manual data pertaining to the guns.
		///While the main weapon data are stored in a different database and are initialized individually.
		/// </summary> 
		public LoadGunData gundata;

		/// <summary>
		/// UI <code>Text</code> for Cash pertaining to player cash.
		/// </summary> 
		public Text txtPlayerCash;

		/// <summary>
		/// UI <code>Text</code> for Coins pertaining to player Coins.
		/// </summary> 
		public Text txtPlayerCoins;

		/// <summary>
		/// <code>GameObject</code> to represent for a locked Gun.
		/// </summary> 
		public GameObject LevelNeededGO;

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the bottom bar.
		/// </summary> 
		public AnimateTweenUsingPositionArray MachineBottomBar;

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the entire category section, category section containing all the guns.
		/// </summary> 
		public AnimateTweenUsingPositionArray CategoryScreenUpgrdaesection;

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the Gun Model.
		/// </summary> 
		public AnimateTweenUsingPositionArray GunsModel;


		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the buttons in the category screen.
		/// </summary>
		public AnimateTweenUsingPositionArray ButtonsCategorySection;

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the Level screen.
		/// </summary>
		public AnimateTweenUsingPositionArray LevelScreen;

		/// <summary>
		/// Second level panel, slid to position 1 together with LevelScreen when OnMachineGun(int)
		/// opens a gun.
		/// </summary>
		public AnimateTweenUsingPositionArray LevelScreen2;

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the Squad screen.
		/// </summary>
		public AnimateTweenUsingPositionArray squadScreen;

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the Training Level screen.
		/// </summary> 
		public AnimateTweenUsingPositionArray TrainingLevelScreen; 

		/// <summary> 
		/// UI <code>AnimateTweenUsingPositionArray</code> for the entire Level Details.
		/// </summary> 
		public AnimateTweenUsingPositionArray LevelModes;

		/// <summary>
		/// Gun models indexed by zero-based slot; ChangeGun keeps only the one at gunMoveCounter
		/// active.
		/// </summary>
		public GameObject[] Guns;
		/// <summary>
		/// Filled in Awake from GunDataList by the same index, so GunDataList needs at least as
		/// many entries as there are labels.
		/// </summary>
		public Text[] GunNames;
		/// <summary>
		/// Zero-based index of the shown gun into Guns and GunDataList, set from one-based ids by
		/// subtracting 1.
		/// </summary>
		int gunMoveCounter = 0;
		MainMenuManager MenuScript;
		public GameObject ButtonBuyGun, ButtonquipGun, EquippedTag;
		public Image DamageBar, StabilityBar, ZoomBar, ClipSizeBar;
		public Text GunPrice;

		/// <summary>
		/// True from Awake until the first UpdateGunsStats call, which is then the only time that
		/// method switches models itself.
		/// </summary>
		bool isFromAwake;
		public AnimateTweenUsingPositionArray IAPScreen;


		/// <summary>
		/// DelayedUpdateId picks the stat that waittimer raises (1 damage, 2 stability, 3 zoom, 4
		/// clip size), and DelayedGunId is the gun whose upgrading flag it clears.
		/// </summary>
		int RequiredCoins, RquiredCash, DelayedUpdateId, DelayedGunId;

		public AudioSource gunBuySound;
		public static event System.Action OnStorePlayPressed;
	
		public static event System.Action OnGunUpgraded;
		public static event System.Action OnShieldUpgraded;

		public Transform PlayButton;
		/// <summary>
		/// Static, so it holds across store instances and scene loads in one run; ForceStore clears
		/// it after the first forced opening.
		/// </summary>
		static bool isForceStoreFirstTime = true;
		/// <summary>
		/// Read once in Start and compared with each gun's unlock level; it is not refreshed while
		/// this store stays alive.
		/// </summary>
		int _LatestLevel;
		public Transform SniperGunSection;
		int UpdateId;

		void Awake()
		{
				// Registers with the menu manager only when no store is set yet, so a later
				// instance leaves the first one registered.
				MenuScript = MainMenuManager.Instance;
				if (MenuScript.StoreMenu == null) {
						MenuScript.StoreMenu = this;
				}
				isFromAwake = true;

				for (int i = 0; i < GunNames.Length; i++) {
						// Entry i of GunDataList gives label i its name, passed through
						// ResolveTextSize with 30.
						GunNames [i].text = Constants.ResolveTextSize (gundata.GunDataList [i].name, 30);
				}
		}

		/// <summary>
		/// Acts only at latest level 3 and only the first time per run. It resets the tutorial,
		/// opens the machine-gun tab and, 1.3 seconds later, makes the tutorial force a gun
		/// selection if the buy-gun tutorial is unfinished. A GunBuyStoreTutorial must exist in the
		/// scene, since its result is used without a null check.
		/// </summary>
		IEnumerator ForceStore()
		{
				if (PreferenceManager.getLatestLevel() == 3 && isForceStoreFirstTime) {
					GunBuyStoreTutorial tuto=FindObjectOfType<GunBuyStoreTutorial> ();
					tuto.DisableAll();
						this.OnMachineGun ();
					isForceStoreFirstTime = false;
					yield return new WaitForSeconds (1.3f);

					if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
						tuto.EnforceGunSelection();
					}
				}
		}

		
		// Use this for initialization

		void Start()
		{
				// Cached here for CheckGunStatus, which compares it with the unlock table.
				_LatestLevel = PreferenceManager.getLatestLevel ();
		}

		void UpdateGunsStats(int index)
		{
			
				// Each bar is the current value over the gun's maximum, so stability 6 of a
				// maximum of 10 fills 0.6.
				StabilityBar.fillAmount = ((float)(gundata.GunDataList [index].GunStability) / (gundata.GunDataList [index].maxGunStability));
				ZoomBar.fillAmount = gundata.GunDataList [index].GunZoom / gundata.GunDataList [index].maxGunZoom;
				
				// The float casts make the division fractional; damage 45 of a maximum of 90 fills
				// 0.5.
				DamageBar.fillAmount = ((float)gundata.GunDataList [index].GunDamage / (float)gundata.GunDataList [index].maxGunDamage);
				ClipSizeBar.fillAmount = ((float)gundata.GunDataList [index].GunClipSize / (float)gundata.GunDataList [index].maxGunClipSize);

				// Later switches go through ChangeGun after the model tween instead of this block.
				if (isFromAwake) {
						for (int i = 0; i < Guns.Length; i++) {
								if (index == i) {
										Guns [i].gameObject.SetActive (true);
								} else {
										Guns [i].gameObject.SetActive (false);

								}
						}
						isFromAwake = false;
				}

		}

		/// <summary>
		/// Function For Submachine 2nd tab selection.
		/// </summary>
		public void OnMachineGun()
		{
				// Sets the section's local x to 0 and keeps its y and z.
				SniperGunSection.localPosition=new Vector3(0, SniperGunSection.localPosition.y,SniperGunSection.localPosition.z);
				// While the first store tutorial is unfinished, asks its manager, when one is
				// found, to force a weapon swipe.
				if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorial ()) {
					Sniper3DMenuTutorialManager tuturtial = FindObjectOfType<Sniper3DMenuTutorialManager>();
					if(tuturtial){
						tuturtial.ForceWeaponSwipe();
					}
				}
				Constants.EventFlowString2+=":Gunshop";
				// Sets the buttons for index 1 first; onSniperButton below sets them again for the
				// gun it selects.
				CheckGunStatus (1);
				Debug.Log ("MachineGun");
				gunMoveCounter = 0;
				CategoryScreenUpgrdaesection.MoveToPostion (0, false, 0.7f);
				// During the buy-gun tutorial the second gun (id 2, index 1) is shown, otherwise
				// the first.
				if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
						onSniperButton (2);
				} else {
						onSniperButton (1);
				}

		}

		public void ToGunShop()
		{
		}
		/// <summary>
		/// Opens the store on one-based gun id from the level screens. It slides both level panels
		/// to position 1, brings in the bottom bar, category buttons and gun list, then selects
		/// index id - 1 through onSniperButton.
		/// </summary>
		public void OnMachineGun(int id)
		{
				CheckGunStatus (1);
				LevelScreen.MoveToPostion (1, false, 0.5f);
				LevelScreen2.MoveToPostion (1, false, 0.5f);
				MachineBottomBar.MoveToPostion (0, false, 0.5f);
				gunMoveCounter = 0;
				ButtonsCategorySection.MoveToPostion (0, false, 0.65f);
				CategoryScreenUpgrdaesection.MoveToPostion (0, false, 0.7f);
				onSniperButton (id - 1);
		
		}


		/// <summary>
		/// One damage upgrade step is a tenth of the selected gun's damage range, using integer
		/// division: minimum 20 and maximum 75 give 55 / 10 = 5. The stored selection has 1
		/// subtracted to index the stat arrays.
		/// </summary>
		int StepCountDamage()
		{
				int index = PreferenceManager.getSelectedGun () - 1;
				Debug.Log ("DamageCalculated=" + (STATCONSTANTS.GunMaxDamage [index] - STATCONSTANTS.GunMinDamage [index]) / 10);

				return (STATCONSTANTS.GunMaxDamage [index] - STATCONSTANTS.GunMinDamage [index]) / 10;
		}

		/// <summary>
		/// Divides by 10f, so fractions remain: a stability range of 7 gives 0.7.
		/// </summary>
		float StepCountStability()
		{
				int index = PreferenceManager.getSelectedGun () - 1;
				Debug.Log ("StaabilityCalculated=" + (STATCONSTANTS.GunMaxStability [index] - STATCONSTANTS.GunMinStability [index]) / 10f);
				return (STATCONSTANTS.GunMaxStability [index] - STATCONSTANTS.GunMinStability [index]) / 10f;
		}


		/// <summary>
		/// The zoom range is cast to float before dividing, so a range of 3 gives 0.3.
		/// </summary>
		float StepCountZoom()
		{
				int index = PreferenceManager.getSelectedGun () - 1;

				Debug.Log ("ZoomCalculated=" + ((float)(STATCONSTANTS.GunMaxZoom [index] - STATCONSTANTS.GunMinZoom [index])) / 10);
				return ((float)(STATCONSTANTS.GunMaxZoom [index] - STATCONSTANTS.GunMinZoom [index])) / 10;
		}

		/// <summary>
		/// Integer division: a capacity range of 25 gives 2, and any range under 10 gives 0.
		/// </summary>
		int StepCountClipSize()
		{
				int index = PreferenceManager.getSelectedGun () - 1;
				return (STATCONSTANTS.GunMaxCapacity [index] - STATCONSTANTS.GunMinCapacity [index]) / 10;
		}


		/// <summary>
		/// Checks the timer once per frame until RemainingSeconds reaches 0. It then raises one
		/// stat by a step and clears the gun's upgrading flag. DelayedUpdateId and DelayedGunId are
		/// read when the timer ends, not when the coroutine starts, so changing them meanwhile
		/// changes which upgrade is applied.
		/// </summary>
		IEnumerator waittimer(GenericTimer tim)
		{

				while (tim.RemainingSeconds > 0) {
						yield return null;
				}

				// Values other than 1 to 4 match no case, so nothing is upgraded and the upgrading
				// flag stays as it was.
				switch (DelayedUpdateId) {

				case 1:
						
						PreferenceManager.upgradeAirGunDamage (DelayedGunId, StepCountDamage ());
						PreferenceManager.setGunUpgrading (DelayedGunId, 0);
						break;
				case 2:
						PreferenceManager.upgradeAirGunStability (DelayedGunId, StepCountStability ());
						PreferenceManager.setGunUpgrading (DelayedGunId, 0);
						break;
				case 3:
						PreferenceManager.upgradeAirGunZoom (DelayedGunId, StepCountZoom ());
						PreferenceManager.setGunUpgrading (DelayedGunId, 0);
						break;
				
				case 4:
						PreferenceManager.upgradeAirGunCapacity (DelayedGunId, StepCountClipSize ());
						PreferenceManager.setGunUpgrading (DelayedGunId, 0);
						break;
						
				}


		}

		bool checkUpgradeAchievements (int index)
		{

				// True only when all four stat levels of the gun equal 9; any other combination
				// gives false.
				if (PreferenceManager.getAirGunCapacityLevel (index) == 9 &&
						PreferenceManager.getAirGunDamageLevel (index) == 9 &&
						PreferenceManager.getAirGunZoomLevel (index) == 9 &&
						PreferenceManager.getAirGunStabilityLevel (index) == 9) {
						return true;
				}

				return false;
		}



		/// <summary>
		/// Activates only Guns[gunMoveCounter] and puts the model tween at position 0 with zero
		/// duration. onSniperButton passes it as the tween's callback.
		/// </summary>
		void ChangeGun ()
		{
				for (int i = 0; i < Guns.Length; i++) {
						if (gunMoveCounter == i) {
								Guns [i].gameObject.SetActive (true);
						} else {
								Guns [i].gameObject.SetActive (false);

						}
				}
				GunsModel.MoveToPostion (0, false, 0);
		}
		public void ChangeGun(int selectedGun)
		{
				// Takes a one-based gun number, so 3 selects index 2.
				gunMoveCounter  = selectedGun-1;
				ChangeGun ();
		}

		/// <summary>
		/// For an unlocked gun, shows Equip, or the Equipped tag instead when it is the stored
		/// selection. For a locked gun, shows Buy if the cached latest level has reached its unlock
		/// level, otherwise the level-needed panel with that level.
		/// </summary>
		void CheckGunStatus(int index)
		{
				 EquippedTag.gameObject.SetActive(false);
				if (Constants.getIsGunUnLocked (index)) {
						LevelNeededGO.SetActive (false);
						ButtonquipGun.gameObject.SetActive (true);
						ButtonBuyGun.gameObject.SetActive (false);
						if (PreferenceManager.getSelectedGun() == (index)) {
								ButtonquipGun.gameObject.SetActive (false);
								EquippedTag.gameObject.SetActive(true);
						}
				} else {
						// The unlock table is read at index + 1, so index 4 reads entry 5.
						int levelneeded = GunsUnlockData._GunsUnlockData[index +1];
						ButtonquipGun.gameObject.SetActive (false);
						if (_LatestLevel >= levelneeded) {
								ButtonBuyGun.gameObject.SetActive (true);
								LevelNeededGO.SetActive(false); 

						}
						else{
								ButtonBuyGun.gameObject.SetActive (false);
								LevelNeededGO.SetActive (true);

								Text[] levelNeededTextMesh = LevelNeededGO.GetComponentsInChildren<Text>();
								foreach(Text txtMesh in levelNeededTextMesh)
								{
									// Only child texts named LvlNumber get the level; other labels
									// in the panel are unchanged.
									if(txtMesh.gameObject.name.Equals("LvlNumber"))
									{
										txtMesh.text=levelneeded.ToString();
									}
								}
						}
						// The currency icon follows the gun at gunMoveCounter, so that field must
						// already point at the gun being shown.
						if (gundata.GunDataList [gunMoveCounter].currency == 2) {
								ButtonBuyGun.transform.FindChild ("Gold").gameObject.SetActive (true);
								ButtonBuyGun.transform.FindChild ("Cash").gameObject.SetActive (false);
						} else {
								ButtonBuyGun.transform.FindChild ("Gold").gameObject.SetActive (false);
								ButtonBuyGun.transform.FindChild ("Cash").gameObject.SetActive (true);
						}
				}

		}
		/// <summary>
		/// Selects one-based gun id, so id 2 gives index 1. It then fills the stat bars and buttons
		/// for that gun, starts the model tween with ChangeGun as its callback and shows the price.
		/// With id 1 during the buy-gun tutorial, it first asks the tutorial, if found, to enforce
		/// a buy.
		/// </summary>
		public void onSniperButton(int id)
		{
			if (id == 1) {

				GunBuyStoreTutorial tutorial = FindObjectOfType<GunBuyStoreTutorial> ();
				if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
					if (tutorial != null)
						tutorial.EnforceGunBuy ();
				}
			}
				gunMoveCounter = id - 1;
				UpdateGunsStats (gunMoveCounter);
				CheckGunStatus (gunMoveCounter);
				GunsModel.MoveToPostion (1, false, 0, ChangeGun);
				GunPrice.text = gundata.GunDataList [gunMoveCounter].price.ToString ();
				
		}
		public void Sniper2Tutorial()
		{
				// Opens the second gun for the tutorial step.
				onSniperButton (2);
		}
		void onPlayPressed()
		{
				gameObject.SetActive (false); //shut down so it wont interfere with the touch input of the gameobjects in route.
			
				if (OnStorePlayPressed != null) {
						OnStorePlayPressed ();
				}
			
				// Coming from the menu, the loading scene is loaded with the state set to LOADING;
				// otherwise only the state changes to GAMEPLAY.
				if (Constants.StoreFromMenu) {
						Constants.Current_Scene = Constants.Android_Scene.LOADING;  // in order to make loading screen visible
						Application.LoadLevel ("LoadingScene");
				} else {
						Debug.Log ("Scene name changed");
						Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
				}   
		}

		void onBackPressed()
		{
				// Hides the store, sets the state to MENU and loads the menu scene.
				gameObject.SetActive (false);
				Constants.Current_Scene = Constants.Android_Scene.MENU;
				Application.LoadLevel("Menu");
		}
	
		public void GunBuyTutorialComplete(){ 
				// Ends the buy-gun tutorial: prompts Play, goes back through the menu manager and
				// stores the finished flag. A GunBuyStoreTutorial must be in the scene here.
				FindObjectOfType<GunBuyStoreTutorial> ().enforcePlay ();
				MenuScript.OnBackButtonPressed ();
				Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorialBuyGun (true);
				return;
		}

		/// <summary>
		/// Equips the shown gun and goes back only when it is unlocked; for a locked gun only the
		/// tutorial, if running and found, is moved on.
		/// </summary>
		public void OnSelectGun()
		{
				if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
						GunBuyStoreTutorial tutorial = FindObjectOfType<GunBuyStoreTutorial> ();
						if (tutorial!=null)
								tutorial.EnforceGunBuyConfirmation ();
				}
				if (Constants.getIsGunUnLocked (gunMoveCounter)) {
					PreferenceManager.setSelectedGun (gunMoveCounter);
					MenuScript.OnBackButtonPressed ();
				}

		}

		/// <summary>
		/// Builds an event label from the gun's currency type and price: a gold gun priced 500
		/// gives GoldGun500.
		/// </summary>
		private string getGunSelectGAEventString(){
			bool isGold = STATCONSTANTS.gunPurchasePriceType[gunMoveCounter] == 2;
			if(isGold) return "GoldGun" + gundata.GunDataList [gunMoveCounter].price;
			return "CashGun" + gundata.GunDataList [gunMoveCounter].price;
		}

		/// <summary>
		/// Logs the buy step and checks the balance for the shown gun. With enough funds it calls
		/// BuyWeapon; otherwise it opens the in-app screen for that currency and adds a cancel
		/// handler.
		/// </summary>
		public void OnBuyGun()
		{
					Constants.EventFlowString += ":Buy";
					Constants.ReportEventFlowString ();
					Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,":Buy",":Play");
			if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughStoreTutorialBuyGun ()) {
					GunBuyStoreTutorial tutorial = FindObjectOfType<GunBuyStoreTutorial> ();
					if (tutorial!=null)
							tutorial.EnforceGunEquip ();
			}
				bool GunIsGoldPurchase;
				// Currency 2 means the price is in coins; any other value means cash.
				GunIsGoldPurchase = gundata.GunDataList [gunMoveCounter].currency == 2;
				bool valueCheck = false;
				if (GunIsGoldPurchase) {
			valueCheck = Constants.getPlayerCoins() >= gundata.GunDataList[gunMoveCounter].price;
				} else {
			valueCheck = Constants.getPlayerCash() >= gundata.GunDataList[gunMoveCounter].price;
				}
		// Seconds left on the promotion; negative once it has ended.
		int timeLeft=(int)(PreferenceManager.getPromoTimer () - DateTime.Now).TotalSeconds;
		// Applies only when the shown gun's one-based id matches the discounted weapon, a
		// promotion time is stored and time remains. It then compares coins with the discounted
		// amount, and when they cover it the method returns here.
		if(Constants.discountedWeaponInfo!=null && Constants.discountedWeaponInfo.id == gunMoveCounter+1 && PreferenceManager.getPromoTimer() != DateTime.MinValue && timeLeft > 0)
		{
			valueCheck=  Constants.getPlayerCoins()>= Constants.discountedWeaponInfo.discountedbuyingAmount;
			if(valueCheck)
			{
				return;
			}
		}

			if (valueCheck) {

					BuyWeapon (gunMoveCounter);
			} else {

					MenuScript.isIAPView = true;
					int valuetoAdd = gundata.GunDataList [gunMoveCounter].price;
					if (GunIsGoldPurchase) {
							Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,":AddGold",":Play");
							Constants.CashSelected = false;
			
						// Every pack that would bring the balance up to the price gets a message.
						// With packs 100, 500 and 1000, 50 coins and a price of 400, offers 1 and
						// 2 each receive GoldOfferSelected.
						for (int i = 0; i < InAppHandler.GoldQuantities.Length; i++) {
										if (Constants.getPlayerCoins () + InAppHandler.GoldQuantities [i] >= valuetoAdd) {
										
												IAPScreen.SendMessage ("GoldOfferSelected", i);
											
										}
								}
						} else {
							Constants.CashSelected = true;
									Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,":AddCash",":Play");
						// Same scan as above, over the cash packs and the cash balance.
						for (int i = 0; i < InAppHandler.CashQuantities.Length; i++) {
							if (Constants.getPlayerCash()+ InAppHandler.CashQuantities [i] >= (valuetoAdd)) {
										
									IAPScreen.SendMessage ("CashOfferSelected", i);
										}										
								}
						}
			
						// The handler captures GunIsGoldPurchase, so on cancel the screen slides
						// to position 0 and reopens the coin or cash view for this purchase.
						InAppHandler.InAppCanceled += delegate {
								Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2,":Fail",":Play");
								IAPScreen.MoveToPostion (0, false, 0, delegate {
										if (GunIsGoldPurchase) 
												IAPScreen.SendMessage ("onGetCoins");
										else 
												IAPScreen.SendMessage ("onGetCash");
								});
						};
				}
		}

		///<summary>
        /// This function is called once the user buys a weapon from the store either by cash or gold.
		///<p> This function also checks for any effect on the weapon after buying, changes all the necessery stats for the weapon, stats like whether the weapon is equipped or not, etc.
		/// </p>
		///</summary>
		///<param name="itemID">Index of the gun being bought.</param>
		public void BuyWeapon(int itemID)
		{
				// Example: a coin price of 300 with 450 coins leaves 150, and the purchase is
				// stored under the one-based id itemID + 1. updateAfterBuying unlocks the gun at
				// gunMoveCounter, so callers pass that index as itemID, as OnBuyGun does.
				bool GunIsGoldPurchase = gundata.GunDataList [itemID].currency == 2;
				if (GunIsGoldPurchase) {
				
						double minedCoins = gundata.GunDataList [itemID].price;
				if(Constants.getPlayerCoins()>=minedCoins) {
						// The price is truncated to int for the subtraction.
						Constants.setPlayerCoins(Constants.getPlayerCoins()-(int)minedCoins);
					
						ServerPreference.SetIsWeaponPurchased (itemID+1,true);
								updateAfterBuying (GunIsGoldPurchase);
				} else {
						MenuScript.isIAPView = true;
						Constants.CashSelected = false;
						// When coins are short, the in-app screen slides to position 0 and then
						// opens the coin view.
						IAPScreen.MoveToPostion (0, false, 0, delegate {
								if (GunIsGoldPurchase) 
										IAPScreen.SendMessage ("onGetCoins");
								else 
										IAPScreen.SendMessage ("onGetCash");
						});
				}
				}
				else {
						double minedCoins = gundata.GunDataList [itemID].price;
						if (Constants.getPlayerCash() >=minedCoins) {
						Constants.setPlayerCash(Constants.getPlayerCash()-(int)minedCoins);
								ServerPreference.SetIsWeaponPurchased (itemID+1,true);
								updateAfterBuying (GunIsGoldPurchase);
						} else {
								MenuScript.isIAPView = true;
								Constants.CashSelected = true;

								// When cash is short, the same slide opens the cash view, with
								// CashSelected set to true.
								IAPScreen.MoveToPostion (0, false, 0, delegate {
										if (GunIsGoldPurchase) 
												IAPScreen.SendMessage ("onGetCoins");
										else 
												IAPScreen.SendMessage ("onGetCash");
								});
						}
				}

		}
		/// <summary>
		/// Swaps Buy for Equip and marks the gun at gunMoveCounter unlocked, both in the loaded
		/// data and through Constants. It then refreshes the balance labels, plays the buy sound
		/// and logs success.
		/// </summary>
		void updateAfterBuying(bool GunIsGoldPurchase)
		{
				ButtonBuyGun.SetActive (false);
				ButtonquipGun.SetActive (true);
				gundata.GunDataList [gunMoveCounter].isUnlocked = true;
				Constants.setIsGunUnLocked (gunMoveCounter, true);
				
				ButtonBuyGun.SetActive (false);
				ButtonquipGun.SetActive (true);
				
				updateCashCoin ();
				
				
				PlayGunBuySound ();
		Constants.EventFlowString += ":Success";
		Constants.ReportEventFlowString ();
		Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Success", ":Play");
		}

		public void PlayGunBuySound()
		{
			
				Methods.playSound (gunBuySound);
		
		}
	
		public void ShowInAppPanel(bool gold)
		{
				// CashSelected is set to the opposite of gold before the screen slides in and
				// opens the matching view.
				MenuScript.isIAPView = true;
				if (gold) {
						Constants.CashSelected = false;
				} else {
						Constants.CashSelected = true;
				}
				IAPScreen.MoveToPostion (0, false, 0, delegate {
						if (gold) 
								IAPScreen.SendMessage ("onGetCoins");
						else 
								IAPScreen.SendMessage ("onGetCash");
				});
		}

		/// <summary>
		/// Clamps negative balances to 0, then animates each label from the number it now shows to
		/// the stored balance. Convert.ToInt32 throws if a label holds text that is not a number.
		/// </summary>
		public void updateCashCoin()
		{
				int CoinsInPossession = Constants.getPlayerCoins ();
				int cashInPossesion = Constants.getPlayerCash ();
				if (CoinsInPossession < 0) {
						Constants.setPlayerCoins (0);
				}
				if (cashInPossesion < 0) {
						Constants.setPlayerCash (0);
				}
							Constants.AnimateText(this,txtPlayerCoins,Convert.ToInt32(txtPlayerCoins.text),Constants.getPlayerCoins());
							Constants.AnimateText(this,txtPlayerCash,Convert.ToInt32(txtPlayerCash.text),Constants.getPlayerCash());
		}

		/// <summary>
		/// Store items that the two refresh methods below walk in order.
		/// </summary>
		public StoreItemSctipt[] items;

		public void refreshItems()
		{
				for (int i = 0; i < items.Length; i++) {					
						items [i].refreshItem ();
				}
		}

		/// <summary>
		/// Refreshes every item and marks as equipped any item whose itemNumber equals the stored
		/// equipped item.
		/// </summary>
		public void refreshItemsForInit()
		{
				for (int i = 0; i < items.Length; i++) {					
						items [i].refreshItem ();
						if (items [i].itemNumber == PreferenceManager.getItemEquipped ()) {
								items [i].setEquipped ();
						}
				}
		}
	
    /// <summary>
    /// Named zero-based gun slots. Slots 0 to 11 form three groups of four, and slots 12 to 28 add
    /// more entries to those groups.
    /// </summary>
    public static class GunIDForGunMoveCounter
    {
        public const int Sniper1 = 0;
        public const int Sniper2 = 1;
        public const int Sniper3 = 2;
        public const int Sniper4 = 3;
        public const int Auto1 = 4;
        public const int Auto2 = 5;
        public const int Auto3 = 6;
        public const int Auto4 = 7;
        public const int Special1 = 8;
        public const int Special2 = 9;
        public const int Special3 = 10;
        public const int Special4 = 11;
        public const int Sniper5 = 12;
        public const int Sniper6 = 13;
        public const int Sniper7 = 14;
        public const int Sniper8 = 15;
        public const int Auto5 = 16;
        public const int Auto6 = 17;
        public const int Auto7 = 18;
        public const int Auto8 = 19;
        public const int Special5 = 20;
        public const int Special6 = 21;
        public const int Special7 = 22;
        public const int Special8 = 23;
        public const int Auto9 = 24;
        public const int Sniper9 = 25;
        public const int Sniper10 = 26;
        public const int Sniper11 = 27;
        public const int Sniper12 = 28;

    }

}
