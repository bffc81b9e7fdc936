/*
 * Runs the main menu: a view state (START, STORE, LEVELS) plus flags for the IAP and energy
 * panels, which OnBackButtonPressed closes before it checks the view. Start restores saved
 * defaults, the energy and XP bars and the currency text, and goes straight into play when
 * Constants.OnNextPressed is set. Play opens either the next unfinished tutorial level or level
 * selection. loadGameplayScene spends energy, slides the current screen away and only then starts
 * loadLevelAfterDelay, which fades out and loads the next scene. ignoreInput blocks back presses
 * while panels animate or prompts are open.
 */
using System;
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour {

    public enum LevelType
    {
        SERIAL, RANDOM, SPECIAL
    }

    public static bool IsTutorialAllowed = false;

	public enum View {START,STORE, LEVELS, MODES }

    #region DELEGATES
    /// <summary>
    /// Each event starts with an empty delegate, so raising it needs no null check even when
    /// nothing is subscribed.
    /// </summary>
    public static event System.Action OnPlayPressed = delegate { };
    public static event System.Action OnPlayFromStore = delegate { };
    public static event System.Action OnLevel1Pressed = delegate { };
    public static event System.Action OnUpgradePressedEvent = delegate { };
    public static event System.Action OnBackPressed = delegate { };
    #endregion
    public GameObject waitingBG;

    public GameObject TopBar;
    public GameObject ModeObj;
	public CameraFade fadeOverlay;
	public GameObject door;
	public GameObject  player,StorePrefab;
	public GameObject StoreScreen;
    public GameObject StoreButton;
	public GameObject PlayButton;
    public GameObject LeaderBoardButton;
    public GameObject energyFillButton;
	public Animator anim;

	public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray Energy;

    public AnimateTweenUsingPositionArray LevelsMain;
    public AnimateTweenUsingPositionArray LevelScreen;
    public AnimateTweenUsingPositionArray RiotLevelScreen;

    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray IAPScreen;

    public TextMesh connectingScreenTxt;
    public TextMesh coinCurrency;
    public TextMesh cashCurrency;
    public TextMesh energyFillText;

    public TextMesh levelNumber;
    public Transform levelBar;
    public TextMesh levelUpScreenVal;
    public TextMesh levelUpScreenReward;
	public GameObject WeaponLockingItem;

	public TextMesh energyTime;

    public LevelButtonsInitializer levels;

	public LevelType selectedLevelType = LevelType.SERIAL;
	public View currentView = View.START;

    bool isEnergyView = false;
    bool isHealthView = false;
    bool isLeaderboardView = false;
    public bool isIAPView = false;

    #region AUDIOCLIPS
    // audio clips
    public AudioSource energyRefillSound;
    public AudioSource energyConsumedSound;
    public AudioSource levelUpSound;
    #endregion

    /// <summary>
    /// While this is true, OnBackButtonPressed does nothing. It is set during panel animations and
    /// while the level-up and rate prompts are shown.
    /// </summary>
    bool ignoreInput = false;
	bool isOnConnectingScreen = false;

    public EnergyBar mEnergyBar;
	public GameObject loadingImage;

	public Animator playerAnim;

    public bool isAttacking = false;

	bool isShowingConnectingForLeaderboard;
    bool loadingEnergy;
    string energyFillMessage;

    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }


    #region INITIALIZATION
    void setDefaultLevels()
    {
        PreferenceManager.setLevelUnlocked(1);
	}

    /// <summary>
    /// Reads EnergyManager every 10 seconds for as long as the coroutine runs, so energy changes
    /// appear without any user input.
    /// </summary>
    IEnumerator UpdateEnergyBar()
    {
        while(true)
        {
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
            yield return new WaitForSeconds(10f);
        }
    }

    IEnumerator CheckAdLoad()
    {
        yield return new WaitForSeconds(1f);
        waitingBG.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        // The flag is cleared right after, so coming back to the menu does not show this content
        // again unless something sets the flag again.
        if(Constants.isFirstGameLaunch)
        {
            AdManager.ShowPHContent("game_launch");
            Constants.isFirstGameLaunch = false;
        }
        StartCoroutine(UpdateEnergyBar());

        fadeOverlay.SetScreenOverlayColor(new Color(0, 0, 0, 0));
        setDefaultLevels();
        PreferenceManager.setitemBought(1);
        // A stored equipped value of 0 is replaced with 1, so an item is always equipped from here
        // on.
        if (PreferenceManager.getItemEquipped() == 0)
        {
            PreferenceManager.setItemEquipped(1);
        }
        Constants.level = PreferenceManager.getXP_LEVEL();
        mEnergyBar.updateBar(EnergyManager.EnergyValue);
        // Keeps the panel's original text so OnEnergyPressed can put it back after showing the
        // full-energy message.
        energyFillMessage = energyFillText.text;

        if (!Constants.OnNextPressed)
            GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen");

        Constants.reset();
        reloadCash();

        Constants.Current_Scene = Constants.Android_Scene.MENU;

        int current = 1;
        int total = 1;
        // getXP_LEVEL fills current and total with progress within the level. The float casts
        // avoid integer division: 30 of 120 scales the bar to 0.25 instead of 0.
        int level = PreferenceManager.getXP_LEVEL(ref current, ref total);

        levelNumber.text = level.ToString();
        levelBar.localScale = new Vector3((float) current / (float) total, 1f, 1f);

        InAppHandler.initialize();
        reloadCash();

        // When OnNextPressed is set, the menu is skipped as if Play had been pressed, and
        // OnPlayButtonPressed clears the flag.
        if(Constants.OnNextPressed)
        {
            OnPlayButtonPressed();
        }
        else
        {            
            showTapdaqAd();            
        }
    }
    #endregion
	public bool IsStartScreen()
    {
        if(currentView == View.START)
        {
            return true;
        }

        return false;
    }

    void SetTopBarForRestScreens()
    {
    }

    #region BUTTON_CLICKS
    void onStorePressed()
    {
        hideTapdaqAd();

        // Items are refreshed before the store turns into view. Rotating StoreScreen to 0 on Z
        // shows it, and the back button rotates it back to -180.
        StorePrefab.GetComponent<NewStoreScript>().refreshItems();
        int EquippedItem = PreferenceManager.getItemEquipped();
        currentView = View.STORE;
        BackButton.MoveToPostion(0, false, 0f);
        PlayButton.SetActive(false);
        LeanTween.rotateZ(StoreScreen, 0, 0.5f).setEase(LeanTweenType.easeOutBack);
        GAManager.Instance.LogDesignEvent("Store");
    }

    public void ItemSelected()
    {        
        ignoreInput = true;
        // Input is blocked for 0.9 s. Invoke finds SelectionAnimationEnded by its name, so
        // renaming that method would leave input blocked.
        Invoke("SelectionAnimationEnded", 0.9f);
    }

    void SelectionAnimationEnded()
    {
        ignoreInput = false;
    }
    
    void OnEnable()
    {
        // These subscriptions are removed in OnDisable, so a disabled menu gets no purchase or
        // ad-status callbacks.
        InAppHandler.AdStatusRecieved += AdStatus;
        InAppHandler.CashPurchased += updateCash;

        StartCoroutine(CheckAdLoad());
    }

    void hideTapdaqAd()
    {
    }

    void showTapdaqAd()
    {
    }

    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;
        InAppHandler.CashPurchased -= updateCash;
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
    }

    public void reloadCash()
    {
		coinCurrency.text = string.Empty+PreferenceManager.getPlayerCoins();
		cashCurrency.text = string.Empty+PreferenceManager.getPlayerCash();
    }

    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
        // A true status marks ads as removed. False leaves the saved flag as it was.
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
        }
    }

    void updateCash(int c)
    {
        print("Coins bought"+c);
        reloadCash();
    }

	void OnMoreGamePressed() {
	}

    #region Reported Issue
    public void OnPlayButtonPressed()
    {
        hideTapdaqAd();

        // Opens the door by turning it to -70 degrees on Y over one second. Going back from the
        // level view turns it back to 0.
        LeanTween.rotateY(door, -70, 1);             
        
        // Tutorials are forced in a fixed order, each tied to a level: movement 1, fight 2, fire
        // extinguisher 3, cart 4, super move 5. The first unfinished one loads at once through
        // loadLevelAfterDelay and spends no energy.
        if (PreferenceManager.getMovementtutorial() != 1) {
			Constants.Selected_Level = 1;
			StartCoroutine(loadLevelAfterDelay());
		} else if (PreferenceManager.getFighttutorial() != 1) {
			Constants.Selected_Level = 2;
			StartCoroutine(loadLevelAfterDelay());
		} else if (PreferenceManager.GetFireExtinguisherTutorial() != 1) {
			Constants.Selected_Level = 3;
			StartCoroutine(loadLevelAfterDelay());
		} else if (PreferenceManager.getcarttutorial() != 1) {
			Constants.Selected_Level = 4;
			StartCoroutine(loadLevelAfterDelay());
		} else if (PreferenceManager.getSuperMovetutorial() != 1) {
			Constants.Selected_Level = 5;
			StartCoroutine(loadLevelAfterDelay());
		} else if (PreferenceManager.isFirstLaunch()) {
			PreferenceManager.setFirstLaunch();
			Constants.Selected_Level = 1;
            if (!Constants.OnNextPressed)
                GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");

            loadGameplayScene();
		} else {
			TopBar.GetComponent<TopBarManipulator>().SetRestScreenBar();
            if (!Constants.OnNextPressed)
                GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu");
            currentView = View.LEVELS;
			PlayButton.SetActive(false);
            levels.refreshLevels();

            // The chapter follows the escape level: up to 10 is chapter 1, 11 to 20 is chapter 2,
            // and anything above is chapter 3. For example, 15 opens chapter 2.
            int escLevel = PreferenceManager.getEscapeLevel();
            if (escLevel <= 10)
                levels.Chapter1Call();
            else if (escLevel <= 20)
                levels.Chapter2Call();
            else
                levels.Chapter3Call();

            // animatemode is invoked by name and shows the mode panel a quarter second later.
            Invoke("animatemode", 0.25f);
			LevelsMain.MoveToPostion(0, false, 0f);
			BackButton.MoveToPostion(0, false, 0.5f);
		}
        GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen");
        // Cleared after every branch, so the automatic play from Start happens only once. The
        // analytics checks above read the flag before it is cleared.
        Constants.OnNextPressed = false;
		
	}
    #endregion

    void enterPlayer()
    {
        player.GetComponentInChildren<EnterExitDoor>().overrideMovement = false;
        player.GetComponent<Controller3DExample1>().togglePosition();
    }

	public void loadGameplayScene() {
        // Without enough energy the energy panel opens instead and nothing loads.
        if(EnergyManager.HasEnoughEnergyToPlay())
        {
            EnergyManager.UseEnergy();
            mEnergyBar.updateBar(EnergyManager.EnergyValue);

            // The game mode decides which screen slides away: CHALLENGE uses LevelScreen, RIOT
            // uses RiotLevelScreen and any other mode uses LevelsMain. Loading starts only in the
            // tween's completion callback.
            if(Constants.SelectedGameMode == Constants.GAME_MODE.CHALLENGE)
            {
                LevelScreen.MoveToPostion(1, false, 0f, ()=> 
                {
                    StartCoroutine(loadLevelAfterDelay()); 
                });
            }
            else if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                RiotLevelScreen.MoveToPostion(1, false, 0f, () =>
                {
                    StartCoroutine(loadLevelAfterDelay());
                });
            }
            else
            {
                LevelsMain.MoveToPostion(1, false, 0f, () =>
                {
                    StartCoroutine(loadLevelAfterDelay());
                });
            }
            
		}
        else
        {
            OnEnergyPressed();
        }
	}

	IEnumerator loadLevelAfterDelay()
    {
        GAManager.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:MissionScreen:Mission" + Constants.Selected_Level);
        // The fade is set to 5 s but the scene loads after 2 s, so loading begins partway through
        // the fade.
        fadeOverlay.StartFade(new Color(0, 0, 0, 1), 5.0f);

		yield return new WaitForSeconds(2f);
		Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		// RIOT loads hintMode directly. Every other mode goes through LoadingScene with
		// IslandSurvivalEscape set as SwitchScreenScript.Target.
		if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT){
				Application.LoadLevel ("hintMode");
		} else {
			SwitchScreenScript.Target = "IslandSurvivalEscape";
			Application.LoadLevel ("LoadingScene");
		}
	}

    #region CASH_COINS_REWARDS

    void OnAdCoinsPressed()
    {
        hideTapdaqAd();

        // The level view already switched the top bar when it opened, so the bar is switched here
        // only from other views.
        if(currentView != View.LEVELS)
        {
            TopBar.GetComponent<TopBarManipulator>().SetRestScreenBar();
        }
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        GAManager.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        // Input stays blocked until the IAP screen has finished sliding in.
        IAPScreen.MoveToPostion(0, false, 0f, () => SetIgnoreInput(false));
    }

    void OnAdCashPressed()
    {
        SetIgnoreInput(true);
        Constants.IAPEventFlowString = "IAPScreen";
        GAManager.Instance.LogDesignEvent(Constants.IAPEventFlowString);
        isIAPView = true;
        // After the slide-in, SendMessage calls onGetCash on every MonoBehaviour of the IAP
        // screen's GameObject.
        IAPScreen.MoveToPostion(0, false, 0f, () => { SetIgnoreInput(false); IAPScreen.SendMessage("onGetCash"); });
    }
    #endregion

    public void OnBackButtonPressed()
    {
        print(currentView);
        // Back is handled in priority order: blocked input first, then the IAP screen, then the
        // energy panel, then currentView.
        if (ignoreInput)
        {
            return;
        }
		

        if(isIAPView)
        {
            // onBACK returns whether the IAP view stays open, so later back presses keep going to
            // it until it returns false.
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }

        if (isEnergyView)
        {
            isEnergyView = false;
            Energy.MoveToPostion(1, false, 0f);
            return;
        }

        if (currentView == View.START)
        {
			// Back on the start screen quits the application.
			Application.Quit();
            
        }
        else if (currentView == View.STORE)
        {
			BackButton.MoveToPostion(1, false, 0f);
            currentView = View.START;
			PlayButton.SetActive(true);
			LeanTween.rotateZ(StoreScreen, -180, 0.5f).setEase(LeanTweenType.easeOutBack);
			// Leaving the store plays the attack animation for one second and slides
			// WeaponLockingItem to local x -1000.
			StartCoroutine(attackCoroutine());
            LeanTween.moveLocalX(WeaponLockingItem, -1000, 0.25f);
        }
        else if (currentView == View.LEVELS)
        {
            TopBar.GetComponent<TopBarManipulator>().SetMenuScreenBar(true);
            LeanTween.rotateY(door, 0, 1);
            currentView = View.START;
            LevelsMain.MoveToPostion(1, false, 0f, () =>
            {

            });            
			PlayButton.SetActive(true);
			BackButton.MoveToPostion(1, false, 0f);
        }
		showTapdaqAd();
    }

    #region ENERGY_BAR
    void OnEnergyPressed()
    {
        hideTapdaqAd();

        isEnergyView = true;
        // Remaining time is shown in whole minutes plus one. For example, 125 s gives 2 + 1 = 3,
        // and 0 s gives 1.
        int remainingMins = (int) (EnergyManager.RemainingSeconds / 60) + 1;

        energyTime.text = remainingMins.ToString();
        energyFillText.text = energyFillMessage;
        // The refill button shows only below 10 energy. At exactly 10 the text says energy is full
        // and the timer is blanked.
        energyFillButton.SetActive(EnergyManager.EnergyValue < 10);
        if(EnergyManager.EnergyValue == 10)
        {
            energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
            energyTime.text = " ";
        }
        Energy.MoveToPostion(0, false, 0f);
        PlayButton.SetActive(false);
    }
  
    void OnEnergyRefillPressed()
    {
        // A refill costs 23 coins and needs energy below full. With enough coins but full energy
        // nothing happens. With fewer than 23 coins the in-app panel opens and the energy panel
        // closes.
        if(PreferenceManager.getPlayerCoins() >= 23 && EnergyManager.EnergyPercentage < 1)
        {
            EnergyManager.FillEnergy();
            PreferenceManager.decrementPlayerCoins(23);
            reloadCash();
            OnEnergyRefillCanceled();
            Methods.playSound(energyRefillSound);
            mEnergyBar.updateBar(EnergyManager.EnergyValue);
        }
        else if(PreferenceManager.getPlayerCoins() < 23)
        {
            StorePrefab.GetComponent<NewStoreScript>().ShowInAppPanel(true);
            OnEnergyRefillCanceled();
        }
    }

    public void OnEnergyRefillCanceled()
    {
        Energy.MoveToPostion(1, false, 0f);
        mEnergyBar.updateBar(EnergyManager.EnergyValue);
        PlayButton.SetActive(true);
    }
    #endregion

    #region LEVEL_UP
    void OnLevelUpContinuePressed()
    {
        SetIgnoreInput(false);
        // Once the level-up panel has slid out, the rate prompt appears only if the player has not
        // rated and is at XP level 2 or 5. Input stays blocked while the prompt shows.
        LevelUp.MoveToPostion(1, false, 0f, () =>
        {
            if (!PreferenceManager.HasRatedUs)
            {
                if(PreferenceManager.getXP_LEVEL() == 2 || PreferenceManager.getXP_LEVEL() == 5)
                {
                    RateUs.MoveToPostion(0, false, 0f);
                    SetIgnoreInput(true);
                }
            }
        });
    }

    void ShowLevelUpScreen(int level)
    {
        SetIgnoreInput(true);
		levelUpScreenVal.text = level.ToString();
		LevelUp.MoveToPostion(0, false, 0f);
        Methods.playSound(levelUpSound);
    }
   
    void RateUsYES()
    {
        // YES and NO both set HasRatedUs, so the prompt never comes back. LATER leaves it unset,
        // so the prompt can show again at XP level 2 or 5.
        PreferenceManager.HasRatedUs = true;
        SetIgnoreInput(false);
        Application.OpenURL("market://details?id=com.example.islandescape");
    }

    void RateUsNO()
    {
        PreferenceManager.HasRatedUs = true;
        RateUs.MoveToPostion(1, false, 0f);
        SetIgnoreInput(false);
    }

    void RateUsLATER()
    {
        RateUs.MoveToPostion(1, false, 0f);
        SetIgnoreInput(false);
    }
    #endregion

    #region ATTACK_CODE

    /// <summary>
    /// Holds the Attacking animator flag true for one second, then clears it and resets AttackVal
    /// to 0.
    /// </summary>
    IEnumerator attackCoroutine()
	{
        OnAttackStart();
		yield return new WaitForSeconds(1f);
        OnAttackEnd();        
	}

    public void OnAttackStart()
    {        
        isAttacking = true;
        UpdateAttackStateMachine();
    }

    public void OnAttackEnd()
    {        
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal", 0);
    }

    void UpdateAttackStateMachine()
    {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
        playerAnim.SetBool("Attacking", isAttacking);
    }

	public void animatemode()
	{
		ModeObj.SetActive(true);
	}

    public void OnLeaderboardPressed()
    {
        hideTapdaqAd();

        PlayServicesManager.ShowLeaderboard();
    }
    #endregion
}
