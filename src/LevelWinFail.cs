/*
 * Runs the end-of-level result screen. Each time the object is enabled it resumes time, counts a
 * hunt, hides the HUD and calls SetValues. SetValues works out rewards, records tutorial and level
 * progress, picks the win or fail layout from Constants.isGameOver and starts the stat count-up;
 * then the main screen tweens in. The menu, retry and next buttons clear shared score counters,
 * may show an ad, log flow strings and load LoadingScene. Energy decides whether a new play starts
 * or the menu returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class LevelWinFail : MonoBehaviour
{
    /// <summary>
    /// SetValues matches this as a substring of the loaded scene name; any scene whose name
    /// contains it earns one kill point.
    /// </summary>
    private const string TrainingLevel = "TrainingLevel";
    public AnimateTweenUsingPositionArray MainScreen;
    public AnimateTweenUsingPositionArray BottomArea;
    public GameObject bgscreenWin;

    public GameObject bgscreenFail;

    public Text CashReward;
    public Text HeadShots;
    public Text TotalReward;
    public Text Message;
    public Text totalKP;

    public GameObject WinTitle;
    public GameObject LoseTitle;

    public GameObject MenuButton;
    public GameObject RetryButton;
    public GameObject NextButton;
    public GameObject EmptyObject;
    public GameObject HudItems;
    public GameObject GameItems;

    public PlayerController ControlScript;
    private int reward;
    private int xp;
    public Text connectingScreenTxt;

    /// <summary>
    /// SetValues resizes element 0 to 289 by 100 on tutorial-level wins, so the array needs at
    /// least one entry then.
    /// </summary>
    [Tooltip("the screens and Objects u want to turn on in the hud in Win Situation")]
    public Transform[] WinContextComponents;

    /// <summary>
    /// On tutorial-level losses element 0 gets the same 289 by 100 resize, so it must hold at least
    /// one entry.
    /// </summary>
    [Tooltip("the screens and Objects u want to turn on in the hud in Fail Situation")]
    public Transform[] FailContextComponents;

    public AnimateTweenUsingPositionArray retryOnlyDialouge;

    public AnimateTweenUsingPositionArray MissionCash;
    public AnimateTweenUsingPositionArray HeadShotCash;
    private bool IsMissionAFailure;
    /// <summary>
    /// Starts at 4 seconds; OnEnable sets it to 4 after a bite death and to 2 after any other game
    /// over.
    /// </summary>
    private float waitTime = 4f;

    /// <summary>
    /// Picks the ad by level parity: level 3 gets a video and level 4 an interstitial. A negative
    /// odd level such as -3 gives -1 in C#, so it also gets a video.
    /// </summary>
    private void ShowAdd()
    {
        if (Constants.Selected_Level % 2 != 0)
        {
            Debug.Log("Tapdaq video call to admanager");
            TapdaqManager.showVidAd();
        }
        else
        {
            Debug.Log("Tapdaq interstitial call to admanager");
            TapdaqManager.ShowInterstatialAd();
        }
    }

    private void Start()
    {
        // Shows the extra ad on every level divisible by 3, such as 3, 6 and 9, and also on level
        // 0.
        if (Constants.Selected_Level%3 == 0)
        {
            FindObjectOfType<TapdaqManager>().showPlayHaven2();
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// On enable.
    /// </summary>
    private void OnEnable()
    {
        // This runs on every activation, so each time the screen appears the hunt counter grows by
        // one and the rewards and preferences are applied again.
        Constants.Current_Scene = Constants.Android_Scene.LEVELFAILCOMPLETE;
        if (Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
        {
            Constants.hasPlayedWithPromo = true;
		} 
        else
        {

        }

            // resumeGame only restores Time.timeScale if the pause flag was set. That matters here
            // because WaitForSeconds in AnimateStats uses scaled time.
            Methods.resumeGame();
        PreferenceManager.setHuntsNumber(PreferenceManager.getHuntsNumber() + 1); // get hunted level number

        HudItems.SetActive(false);
        GameItems.SetActive(false);
        Constants.BeginPressed = false;
        // SetValues must run before ShowLevelWinFail, so the titles, buttons and reward texts are
        // final before the screen slides in.
        SetValues();
        if (Constants.isGameOver)
        {
            if (Constants.isDeadByBite)
            {
                Constants.isDeadByBite = false;
                waitTime = 4f;
            }
            else
            {
                waitTime = 2f;
            }

            ShowLevelWinFail();
        }
        else
        {
            ShowLevelWinFail();
        }
    }

    private void ShowLevelWinFail()
    {
        MainScreen.InAnimation();
    }

    private void ShowAd()
    {
        ShowAdd();
    }

    /// <summary>
    /// Raises the main menu event.
    /// </summary>
    public void OnMainMenu() //0
    {
        // The ad is chosen from Constants.Selected_Level here, before Constants.reset runs.
        ShowAd();

        Constants.reset();
        int score = 0;
        Constants.Total_Dragons = score;
        Constants.KIll_count_dragons = score;
        Constants.WingShots = score;
        Constants.HeadShots = score;

        if (!PreferenceManager.getGameTutorialShowin())
        {
            Constants.isComingFromTutorial = true;
        }
        else
        {
        }

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Menu", ":Play");

        // Statements after Application.LoadLevel still run in this call, so isFromGame and the
        // menu items are set before the scene change takes effect.
        SwitchScreenScript.Target = "Menu";
        Application.LoadLevel("LoadingScene");
        Constants.isFromGame = true;
        MainMenuManager.Instance.playClickSound();
        MainMenuManager.Instance.LoadMenuItems();
    }

    /// <summary>
    /// Raises the retry event.
    /// </summary>
    public void OnRetry() //1
    {
        Constants.reset();

        int score = 0;
        Constants.Total_Dragons = score;
        Constants.KIll_count_dragons = score;
        Constants.WingShots = score;
        Constants.HeadShots = score;

        // The retry marker is appended only while the flow string has no "Retry" in it, so
        // repeated retries log it once.
        if (!Constants.EventFlowString.Contains("Retry"))
        {
            Constants.AppendIfContainsAndLog(ref Constants.EventFlowString, ":Retry", "FreeDialogue");
        }

        // Resets time scale and music volume. A GameObject tagged BackGroundMusic with an
        // AudioSource must exist, or the chained lookup throws.
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Methods.resumeGame();
        StartCoroutine(onRetryPressedRoutine());
    }

    private IEnumerator onRetryPressedRoutine()
    {
        Constants.isLevelComplete = false;
        ShowAd();
        yield return new WaitForFixedUpdate();

        // A retry with the promo tank clears that request, marks the promo as played and returns
        // to the menu. The yield break also skips the click sound at the end.
        if (Constants.retryWithPromoTank)
        {
            Constants.retryWithPromoTank = false;
            Constants.hasPlayedWithPromo = true;
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
            yield break;
        }
        else
        {
            // With enough energy, the bullet count is reset and energy is spent. RIOT mode then
            // loads hintMode directly, and any other mode goes through LoadingScene to
            // IslandSurvivalEscape. Without enough energy, the player returns to the menu.
            if (EnergyManager.HasEnoughEnergyToPlay())
            {
                Constants.Bullet_Fired = 0;
                EnergyManager.UseEnergy();
                
                    if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
                {
                    Application.LoadLevel("hintMode");
                }
                else
                {
                    SwitchScreenScript.Target = "IslandSurvivalEscape";
                    Application.LoadLevel("LoadingScene");
                }
            }
            else
            {
                SwitchScreenScript.Target = "Menu";
                Application.LoadLevel("LoadingScene");
                Constants.isFromGame = true;
                MainMenuManager.Instance.LoadMenuItems();
            }
        }

        MainMenuManager.Instance.playClickSound();
    }

    /// <summary>
    /// Raises the more games event.
    /// </summary>
    private void OnMoreGames()
    {
    }

    /// <summary>
    /// Raises the next event.
    /// </summary>
    public void OnNext() //4
    {
        ShowAd();
        Constants.reset();
        int score = 0;
        Constants.Total_Dragons = score;
        Constants.KIll_count_dragons = score;
        Constants.WingShots = score;
        Constants.HeadShots = score;

        if (!PreferenceManager.getGameTutorialShowin())
        {
            Constants.isComingFromTutorial = true;
        }
        else
        {
        }

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":Next", "TutorialComplete");

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Next", ":Play");

        // Level 25 is the last one Next can reach. At level 24, 24 + 1 = 25 is below 26, so play
        // advances to 25. At level 25, 26 is not below 26, so the menu loads, as it also does
        // without enough energy.
        if (EnergyManager.HasEnoughEnergyToPlay() && Constants.Selected_Level + 1 < 26)
        {
            EnergyManager.UseEnergy();
            // Selected_Level is raised before the load, so the next play and later ad parity both
            // use the new level.
            Constants.Selected_Level++;
            SwitchScreenScript.Target = "IslandSurvivalEscape";
        }
        else
        {
            Constants.isFromGame = true;
            SwitchScreenScript.Target = "Menu";
        }

        MainMenuManager.Instance.playClickSound();

        Application.LoadLevel("LoadingScene");
        Constants.isFromGame = true;
        MainMenuManager.Instance.LoadMenuItems();
    }

    private void SetValues()
    {
        // Gold is cash divided by 200, rounded down, so 450 cash gives 2 gold. Kill points are 1
        // only in a scene whose name contains TrainingLevel.
        int cashToGive = Constants.getLevelCash();
        int goldToGive = (int) Mathf.Floor(cashToGive/200.0f);
        int killPointsToGive;
        if (Application.loadedLevelName.Contains(TrainingLevel))
        {
            killPointsToGive = 1;
        }
        else
        {
            killPointsToGive = 0;
        }

        int xptoGive = Constants.getLevelKP();
        if (xptoGive == 0)
        {
            IsMissionAFailure = true;
        }

        // Checks the tutorial tied to the previous level index. Indexes 0 to 3 each have their own
        // flag, and 4 or more counts if any of the three gameplay tutorials was seen.
        bool HaveCompletedTutorialBefore = false;
        if (Constants.Selected_Level - 1 == 0 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial())
        {
            HaveCompletedTutorialBefore = true;
        }
        else if (Constants.Selected_Level - 1 == 1 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            HaveCompletedTutorialBefore = true;
        }
        else if (Constants.Selected_Level - 1 == 2 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            HaveCompletedTutorialBefore = true;
        }
        else if (Constants.Selected_Level - 1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            HaveCompletedTutorialBefore = true;
        }
        else if (Constants.Selected_Level - 1 >= 4)
        {
            if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()
                || Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2()
                || Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
            {
                HaveCompletedTutorialBefore = true;
            }
        }

        // The first finish of level 1 marks the movement and menu tutorials as done, gives no XP
        // and logs the tutorial completion events.
        if (Constants.Selected_Level - 1 == 0 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayMovementTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayMovementTutorial(true);
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughMenuTutorial(true); //so that the TrialStore tutorial doesn't appear
            xptoGive = 0;

            Constants.EventTutorialString += ":TutorialComplete";
            Constants.LogGAEvent(Constants.EventTutorialString);

            Constants.EventTutorialFinish = "TutorialComplete";
            Constants.LogGAEvent(Constants.EventTutorialFinish);
        }
        // These checks mark the tutorials tied to levels 3, 4, 5 and 2 as done the first time each
        // of those levels ends.
        if (Constants.Selected_Level - 1 == 2 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial2())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial2(true);
        }
        if (Constants.Selected_Level - 1 == 3 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial3(true);
        }
        if (Constants.Selected_Level - 1 == 4 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughSquadChangeTutorial(true);
        }
        if (Constants.Selected_Level - 1 == 1 && !Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            Sniper3DTutorialPreferenceManager.SetHasBeenThroughGamePlayTutorial(true);
        }

        // Replaying an already finished level gives no XP; otherwise the level is stored as the
        // latest played.
        if (PreferenceManager.GetHasFinishedLevel(Constants.Selected_Level))
        {
            xptoGive = 0;
        }
        else
        {
            PreferenceManager.setLatestLevel(Constants.Selected_Level);
        }

        Debug.Log("Cash : " + cashToGive);
        Debug.Log("Gold : " + goldToGive);
        Debug.Log("KillPoints : " + killPointsToGive);

        // isGameOver = true means the player really lost
        
        if (Constants.isGameOver)
        {
            // Loss layout: win components are hidden, fail ones shown, the suggestion screen
            // requested, and Retry shown instead of Next.
            foreach (Transform transforms in WinContextComponents)
            {
                transforms.gameObject.SetActive(false);
            }

            foreach (Transform transforms in FailContextComponents)
            {
                transforms.gameObject.SetActive(true);
            }

            Constants.shoulShowSuggestionScreen = true;

            LoseTitle.SetActive(true);
            WinTitle.SetActive(false);

            RetryButton.SetActive(true);
            NextButton.SetActive(false);
            // On a tutorial level, while stored end-tutorial progress is below endTutorialLevel,
            // the menu button is replaced by EmptyObject.
            if (Constants.Selected_Level <= Constants.endTutorialLevel && PreferenceManager.getEndTutorial() < Constants.endTutorialLevel)
            {
                MenuButton.SetActive(false);
                EmptyObject.SetActive(true);
                FailContextComponents[0].gameObject.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(289, 100);
            }
            else
            {
                MenuButton.SetActive(true);
                EmptyObject.SetActive(false);
            }

            reward = cashToGive;
            // Level XP on a loss is half a percent of the cash, truncated: 1000 cash gives 5 and
            // 150 gives 0.
            Constants.Level_XP = (int)(reward*0.005f);

        }
        else
        {
            LoseTitle.SetActive(false);
            WinTitle.SetActive(true);

            MenuButton.SetActive(true);
            if (Constants.Selected_Level <= Constants.endTutorialLevel && PreferenceManager.getEndTutorial() < Constants.endTutorialLevel)
            {
                MenuButton.SetActive(false);
                EmptyObject.SetActive(true);
                WinContextComponents[0].gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(289, 100);
            }
            else
            {
                MenuButton.SetActive(true);
                EmptyObject.SetActive(false);
            }

            foreach (Transform transforms in WinContextComponents)
            {
                transforms.gameObject.SetActive(true);
            }

            foreach (Transform transforms in FailContextComponents)
            {
                transforms.gameObject.SetActive(false);
            }

            Constants.shoulShowSuggestionScreen = false;

            // Progress advances only when the current unlocked level is cleared: with stored level
            // 7 and level 7 won, it becomes 8, and stored level 31 stays put. Negative levels
            // count as random hunts. Special hunts advance when the played special level matches
            // the stored one, until the stored value reaches 11.
            if (PreferenceManager.getLevelNumber() != 31 && Constants.Selected_Level == PreferenceManager.getLevelNumber() && Constants.Selected_Level > 0)
            {
                // we complete a level for the first time
                PreferenceManager.setLevelNumber(Constants.Selected_Level + 1);
            }
            else if (Constants.Selected_Level < 0)
            {
                PreferenceManager.setRandomLevelNumber(PreferenceManager.getRandomLevelNumber() + 1);
            }
            else if (Constants.IsSpecialHunt && (PreferenceManager.getSpecialLevelNumber() != 11) && (Constants.Special_Selected_Level == PreferenceManager.getSpecialLevelNumber()))
            {
                PreferenceManager.setSpecialLevelNumber(PreferenceManager.getSpecialLevelNumber() + 1);
            }
        }

        if (Constants.isGameOver)
        {
            // On a loss, head shots and total show 0 and no XP is given, but the cash text is then
            // overwritten with the level cash.
            CashReward.text = "0";
            HeadShots.text = "0";
            TotalReward.text = "0";
            xptoGive = 0;

            CashReward.text = cashToGive.ToString();

        }
        else
        {
            CashReward.text = cashToGive.ToString();
            HeadShots.text = (Constants.HeadShots*10).ToString();
            // Each head shot adds 10: 500 cash with 3 head shots shows 30 and a total of 530, and
            // that total is passed on.
            cashToGive += (Constants.HeadShots*10);
            TotalReward.text = cashToGive.ToString();
        }

        StartCoroutine(AnimateStats());

        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingStart", "TutorialComplete");

        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Result", ":Play");

        SetValuesToPreference(cashToGive, goldToGive, killPointsToGive, xptoGive, !Constants.isGameOver);
    }

    private IEnumerator AnimateStats()
    {
        // The three texts must hold integer strings, because each is parsed with Convert.ToInt32
        // before its 0.2-second count-up. They appear at 2 seconds, then 0.25 and 0.5 seconds
        // later.
        CashReward.gameObject.SetActive(false);
        HeadShots.gameObject.SetActive(false);
        TotalReward.gameObject.SetActive(false);

        yield return new WaitForSeconds(2.0f);

        CashReward.gameObject.SetActive(true);
        Constants.AnimateText(this, CashReward, 0, Convert.ToInt32(CashReward.text), 0.2f);

        yield return new WaitForSeconds(0.25f);

        HeadShots.gameObject.SetActive(true);
        Constants.AnimateText(this, HeadShots, 0, Convert.ToInt32(HeadShots.text), 0.2f);

        yield return new WaitForSeconds(0.25f);

        yield return new WaitForSeconds(0.25f);

        // The total is read before its text is set to 0, so the stored value becomes the count-up
        // target without flashing on screen.
        int total = Convert.ToInt32(TotalReward.text);
        TotalReward.text = "0";
        TotalReward.gameObject.SetActive(true);
        Constants.AnimateText(this, TotalReward, 0, total, 0.2f);
    }

    private void SetValuesToPreference(int cashToGive, int goldToGive, int killPointsToGive, int xpToGive, bool won)
    {
        Constants.AppendIfContainsAndLog(ref Constants.EventTutorialFinish, ":LoadingEnd", "TutorialComplete");
    }

    /// <summary>
    /// Slides both panels to position 0 and shows the background that matches a loss or a win.
    /// </summary>
    public void LevelWinFailAnimation()
    {
        BottomArea.MoveToPostion(0, false, 0.2f);
        MainScreen.MoveToPostion(0, false, 0.6f);

        if (Constants.isGameOver)
        {
            bgscreenFail.SetActive(true);
            bgscreenWin.SetActive(false);
        }
        else
        {
            bgscreenWin.SetActive(true);
            bgscreenFail.SetActive(false);
        }
    }
}
