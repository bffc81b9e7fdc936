/*
 * Drives the main-menu screens by playing in and out tween animations on panels assigned in the
 * Inspector, and records how to undo each step. A method that opens a screen plays its
 * in-animations and usually pushes a MenuAct whose MenuPop handler plays the matching
 * out-animations. Back presses pop the top entry and run that handler, so screens close in the
 * reverse of the order they opened. Start and LoadMenuItems show the main-menu ad, show the
 * waiting background for one second and then reach InitiateMainMenu, which opens either the
 * episode screen or the main bottom bar depending on Constants flags. Play and level selection end
 * by setting Constants values and loading LoadingScene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// This class controls the Main-Menu.
/// Its like a finite state machine displaying
/// windows as per the state the player is currently in the
/// <para>The application's control flow lies in this Class</para>
/// </summary>
public class MainMenuManager : SingeltonBase<MainMenuManager>
{
    public GameObject waitingBG;
    /// <summary>
    /// Back stack of undo actions. It is created in Start, so a push or pop before Start runs would
    /// hit a null stack.
    /// </summary>
    private Stack<MenuAct> _menuActStack;

    public AudioSource clickSound;

    public AnimateTweenUsingPositionArray MainMenuBottomBar;
    public AnimateTweenUsingPositionArray LevelScreenBottomBar;
    public NewStoreScript StoreMenu;
    public AnimateTweenUsingPositionArray BackButton;
    public AnimateTweenUsingPositionArray TopBar;
    public AnimateTweenUsingPositionArray BG;
    public AnimateTweenUsingPositionArray Energy;
    public AnimateTweenUsingPositionArray LevelsEpisode;
    public AnimateTweenUsingPositionArray LevelModes;
    public AnimateTweenUsingPositionArray RateUs;
    public AnimateTweenUsingPositionArray LevelUp;
    public AnimateTweenUsingPositionArray ComingSoon;
    public AnimateTweenUsingPositionArray IAPScreen;

    private bool isEnergyView = false;
    private bool isHealthView = false;
    private bool isLeaderboardView = false;
    public bool isIAPView = false;
    public TextMesh position;
    public TextMesh killCount;
    int leaderboardStatus;
    LevelData data;
    bool ignoreInput = false;
    bool isOnConnectingScreen = false;
    IAPScreenManager IAPHandler;
    /// <summary>
    /// Set when the play button opens the game-mode screen, and cleared by OnBackButtonPressed.
    /// </summary>
    public bool isPlayButtonPressed = false;
    bool isShowingConnectingForLeaderboard = false;
    bool loadingEnergy = false;
    bool GA_HasStarted;

    string LevelsType;
    int SelectedEpisode;

    public void SetIgnoreInput(bool flag)
    {
        ignoreInput = flag;
    }

    /// <summary>
    /// Reads the saved XP level into Constants.level, then creates the stack before
    /// InitiateMainMenu pushes its first entry onto it.
    /// </summary>
    void Start()
    {
        /// <summary>
        /// Displays Top animations
        /// </summary>
        Constants.level = PreferenceManager.getXP_LEVEL();

        _menuActStack = new Stack<MenuAct>();

        showTapdaqAd();  //Displaying the Tapdaq Ad
        StartCoroutine(CheckAdLoad());
        InitiateMainMenu();

    }

    /// <summary>
    /// Plays Click Sound Effect
    /// </summary>
    public void playClickSound()
    {
        // Unity's bool conversion for objects skips both an unassigned AudioSource and a destroyed
        // one.
        if (clickSound)
        {
            clickSound.Play();
        }
    }

    /// <summary>
    /// Runs as a coroutine, so callers continue at once while waitingBG stays visible for one
    /// second.
    /// </summary>
    private IEnumerator CheckAdLoad()   //Waiting for ad load
    {
        waitingBG.SetActive(true);
        yield return new WaitForSeconds(1f);
        waitingBG.SetActive(false);
    }
    /// <summary>
    /// Acts only when SwitchScreenScript.Target is "Menu". InitiateMainMenu is scheduled through
    /// Invoke by method name, so renaming it breaks the call without a compile error. Arriving from
    /// a game waits 3 s and other arrivals wait 1 s; both delays are at least as long as the
    /// one-second waiting background.
    /// </summary>
    public void LoadMenuItems()
    {

        /// <summary>
        /// Ui loads accodingly
        /// </summary>
        if (SwitchScreenScript.Target == "Menu")
        {
            showTapdaqAd();
            StartCoroutine(CheckAdLoad()); //displaying an ad and making the waiting bg to show for 1 s;
            if (Constants.isFromGame)
            {
                Invoke("InitiateMainMenu", 3f);
            }
            else
            {
                Invoke("InitiateMainMenu", 1f);
            }
        }
    }

    /// <summary>
    /// Coming from gameplay, it refreshes the top bar and goes straight to the saved episode
    /// through OnEpisode, which pushes its own entry. It then clears the flag so the next call
    /// takes the other branch. Otherwise it shows the main bottom bar and pushes an entry that
    /// hides that bar again.
    /// </summary>
    public void InitiateMainMenu()
    {
        /// <summary>
        /// Initializes top bar from where player arrives
        /// By default: Displaying Main Menu Bottom bar
        /// </summary>
        if (Constants.isComingFromGameplay)
        {
            TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
            TopBar.InAnimation();
            BackButton.InAnimation();
            OnEpisode(Constants.CURRENT_EPISODE);
            Constants.isComingFromGameplay = false;

        }
        else
        {
            TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
            TopBar.InAnimation();
            MainMenuBottomBar.InAnimation();
            MenuAct menu = new MenuAct();
            menu.MenuPop += () =>
            {
                MainMenuBottomBar.OutAnimation();
            };
            PushMenuAct(menu);
        }
    }
    //This function tracks the level of the screen for back Button function.
    private void PushMenuAct(MenuAct _menuAct)
    {
        _menuActStack.Push(_menuAct);

    }
    /// <summary>
    /// Pops up screen to default screen
    /// </summary>
    public void PopMenuAct()
    {
        // On an empty stack, back does nothing, so pressing back on the root screen is harmless.
        if (_menuActStack.Count == 0)
            return;
        MenuAct _menuAct = _menuActStack.Pop();
        _menuAct.PopMenu();
    }
    //To display rate us pop up
    public void onRateUs()
    {
        RateUs.InAnimation();
        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            RateUs.OutAnimation();
        };
        PushMenuAct(menu);
    }
    /// <summary>
    /// Displaying Coin Screen
    /// </summary>
    public void OnIAPGetCoins()
    {
        // The handler is stored in the field that the pop lambda reads later. Popping hides the
        // coins panel and shows both purchase buttons again.
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CoinsPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            IAPHandler.CoinsPanel.OutAnimation();
            IAPHandler.CoinsButton.InAnimation();
            IAPHandler.CashButton.InAnimation();
        };
        PushMenuAct(menu);
    }
    /// <summary>
    /// Displaying Cash Panel window
    /// </summary>
    public void OnIAPGetCash()
    {
        // Same pattern as the coins panel, but for the cash panel.
        IAPHandler = IAPScreen.GetComponent<IAPScreenManager>();
        IAPHandler.CashPanel.InAnimation();
        IAPHandler.CoinsButton.OutAnimation();
        IAPHandler.CashButton.OutAnimation();

        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            IAPHandler.CashPanel.OutAnimation();
            IAPHandler.CoinsButton.InAnimation();
            IAPHandler.CashButton.InAnimation();
        };
        PushMenuAct(menu);
    }
    public void OnEnergyPressed()  //Energy Panl Animations
    {
        hideTapdaqAd(); //Hide the Tapdaq ad

        // Hides the top bar, both bottom bars, the back button and the episode screen so the
        // energy panel appears alone. The pushed entry only tweens the energy panel out.
        Energy.InAnimation();
        Energy.gameObject.GetComponent<GetMoreEnergyScript>().UpdateEnergyStats();
        TopBar.OutAnimation();
        MainMenuBottomBar.OutAnimation();
        if (isPlayButtonPressed)
        {
            BackButton.OutAnimation();
            LevelsEpisode.OutAnimation();
            LevelScreenBottomBar.OutAnimation();
        }
        else
        {
            BackButton.OutAnimation();
            LevelsEpisode.OutAnimation();
            LevelScreenBottomBar.OutAnimation();
            MainMenuBottomBar.OutAnimation();
        }

        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            Energy.OutAnimation();
        };
        PushMenuAct(menu);
        ignoreInput = true;
        playClickSound();
    }
    /// <summary>
    /// Displaying Episode Window
    /// </summary>
    /// <param name="EpisodeNo">Episode no.</param>
    public void OnEpisode(int EpisodeNo)
    {
        // Stores the episode in Constants.CURRENT_EPISODE. The pop entry returns to the main menu
        // by restoring BG and the main bottom bar.
        BG.OutAnimation();
        LevelsEpisode.InAnimation();
        LevelScreenBottomBar.InAnimation();
        Constants.CURRENT_EPISODE = EpisodeNo;
        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            LevelsEpisode.OutAnimation();
            LevelScreenBottomBar.OutAnimation();
            BG.InAnimation();
            MainMenuBottomBar.InAnimation();
        };
        PushMenuAct(menu);
    }
    public void OnLevelUpScreen()
    {
        LevelUp.InAnimation();
        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            LevelUp.OutAnimation();
        };
        PushMenuAct(menu);
    }
    /// <summary>
    /// Levels Screen moves away
    /// </summary>
    public void moveGameModesScreenAway()
    {
        // Moves LevelModes to index 1 of its position array; the bool and the 2f are passed
        // unchanged to MoveToPostion.
        LevelModes.MoveToPostion(1, false, 2f);
    }
    /// <summary>
    /// Store Button pressed move to Store animation
    /// </summary>
    public void OnStoreButtonPressed()
    {
        // Marks the store as opened from the menu. The pop entry hides all four store sections and
        // brings the episode screen back.
        Constants.StoreFromMenu = true;
        LevelsEpisode.OutAnimation();
        StoreMenu.CategoryScreenUpgrdaesection.InAnimation();
        StoreMenu.GunsModel.InAnimation();
        StoreMenu.ButtonsCategorySection.InAnimation();
        StoreMenu.MachineBottomBar.InAnimation();

        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            LevelsEpisode.InAnimation();
            StoreMenu.MachineBottomBar.OutAnimation();
            StoreMenu.ButtonsCategorySection.OutAnimation();
            StoreMenu.GunsModel.OutAnimation();
            StoreMenu.CategoryScreenUpgrdaesection.OutAnimation();
        };

        // The machine-gun category opens by default.
        StoreMenu.GetComponent<NewStoreScript>().OnMachineGun();
        PushMenuAct(menu);
        // Reports "Gunshop" as the current flow step and appends it to the running flow string.
        Constants.EventFlowString = "Gunshop";
        Constants.ReportEventFlowString();
        Constants.EventFlowString2 += ":Gunshop";
    }

    /// <summary>
    /// Hides the main menu tapdaq ad.
    /// </summary>
    void hideTapdaqAd()
    {
        // FindObjectOfType searches the scene on every call; if there is no TapdaqManager, this
        // line throws a NullReferenceException.
        FindObjectOfType<TapdaqManager>().GetComponent<TapdaqManager>().HideMainMenuAd();
    }

    void showTapdaqAd()
    {
        FindObjectOfType<TapdaqManager>().GetComponent<TapdaqManager>().showMainMenu();
    }

    /// <summary>
    /// Client Staarts the Game
    /// </summary>
    void startLevel()
    {
        // Called by name from OnPlayNew after 1.2 s. It sets the gameplay scene and escape mode,
        // stores the target scene in SwitchScreenScript.Target and loads the intermediate
        // LoadingScene.
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        SwitchScreenScript.Target = "IslandSurvivalEscape";
        Application.LoadLevel("LoadingScene");
    }
    /// <summary>
    /// Game levels changing
    /// </summary>
    public void OnPlayNew()   //Game Levels
    {
        hideTapdaqAd();//Hide the tapdaq ad
        // While the finished tutorial level is below Constants.endTutorialLevel, the next tutorial
        // level starts directly. For example, with 2 finished and endTutorialLevel 5,
        // Selected_Level becomes 3.
        int CurrentLevel = PreferenceManager.getEndTutorial();
        if (CurrentLevel < Constants.endTutorialLevel)
        {
            if (EnergyManager.HasEnoughEnergyToPlay())
            {
                EnergyManager.UseEnergy();
                Constants.Selected_Level = CurrentLevel + 1;

                // Pops the main-menu entry and hides the top bar before the delayed level start.
                PopMenuAct();
                TopBar.OutAnimation();
                Invoke("startLevel", 1.2f);
            }
            else
            {
                // Without enough energy, the energy panel opens instead.
                OnEnergyPressed();
            }
        }
        else
        {
            // After the tutorial, the main-menu entry is replaced by one that brings the main
            // bottom bar back, and the game-mode screen opens on episode 1.
            isPlayButtonPressed = true;
            PopMenuAct();
            MenuAct menu = new MenuAct();
            MainMenuBottomBar.OutAnimation();
            BackButton.InAnimation();
            menu.MenuPop += () =>
           {
               BackButton.OutAnimation();
               MainMenuBottomBar.InAnimation();
           };
            PushMenuAct(menu);

            LevelModes.gameObject.GetComponent<GameModes>().OnEpisode(1);
        }
        playClickSound();
    }

    public void OnAdCoinsPressed()
    {

        IAPScreen.InAnimation();
        MenuAct menu = new MenuAct();
        menu.MenuPop += () =>
        {
            IAPScreen.OutAnimation();
        };
        PushMenuAct(menu);
    }

    /// <summary>
	/// Raises the back pressed event.
	/// </summary>
	public void OnBackPressed()  //Scene (android back key) After clicking logo
    {
        // The back button is hidden before the stack is popped.
        playClickSound();

        BackButton.OutAnimation();
        OnBackButtonPressed();
    }


    /// <summary>
    /// Raises the back button pressed event.
    /// </summary>
    public void OnBackButtonPressed()  //Screen after clicking on Play
    {
        // While isIAPView is set, IAPScreenManager.onBACK handles back and its return value
        // decides whether the IAP view stays active; the menu stack is not touched.
        if (isIAPView)
        {
            isIAPView = IAPScreen.GetComponent<IAPScreenManager>().onBACK();
            return;
        }
        PopMenuAct();
        isPlayButtonPressed = false;
    }

}

/// <summary>
/// One back-stack entry; its MenuPop handlers undo the screen that pushed it.
/// </summary>
public class MenuAct
{
    public MenuAct()
    {
        // Starting with an empty handler lets PopMenu invoke MenuPop without a null check, even
        // when nothing has subscribed.
        MenuPop = () => { };
    }
    public event Action MenuPop;
    public void PopMenu()
    {
        MenuPop();
    }
}
