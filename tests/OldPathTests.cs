// The older generation's jobs: the MainMenu scene, and hintMode's level switching and older HUD, run as the host runs them.
using UnityEngine;
using Xunit;

public class OldPathTests : GameTest
{
    /// <summary>
    /// Starts the host, loads the MainMenu scene and lets one second run so that its start-up work
    /// has happened, then returns the scene's MainMenu component for the test to inspect.
    /// </summary>
    MainMenu LoadMainMenu()
    {
        Host.Start();
        Host.Load("MainMenu");
        Host.Wait(1);
        return Object.FindObjectOfType<MainMenu>();
    }

    /// <summary>
    /// Marks all five tutorials as finished. With these flags set, the play button opens the level
    /// screen. The first test leaves them unset and is sent to the first tutorial level instead.
    /// </summary>
    static void TutorialsDone()
    {
        foreach (string key in new[] { "MovementTutorial", "FightTutorial", "FireTutorial", "CartTutorial", "SuperMoveTutorial" })
            PlayerPrefs.SetInt(key, 1);
    }

    [Fact]
    public void MainMenuStartSetsDefaultsThenPlayGoesToTheFirstTutorialLevelThroughLoadingScene()
    {
        // The stored energy of 4 is set before loading so the bar can be checked: the assertion
        // below expects an x scale of 0.4, compared to three decimal places.
        PlayerPrefs.SetInt("EnergyManager.Energy", 4);
        MainMenu menu = LoadMainMenu();

        Assert.Contains("ads: show playhaven content game_launch", Log);
        // The menu's start-up leaves level 1 open and item 1 bought and equipped. The third test
        // shows that a stored equipped item of 3 survives the same start-up.
        Assert.Equal(1, PlayerPrefs.GetInt("LVL1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ITEM_BOUGHT1"));
        Assert.Equal(1, PlayerPrefs.GetInt("ITEM_EQUIPPED"));
        Assert.Equal(0.4f, menu.mEnergyBar.bar.localScale.x, 3);
        // Pressing the leaderboard while not signed in logs that case.
        Host.Click("MainMenu", "OnLeaderboardPressed");
        Assert.Contains("signin: show leaderboard: not signed in", Log);

        // With no tutorial flags set, play selects level 1 at once and then fades out. After one
        // second the overlay is partly opaque. After 2.1 seconds in all, the loading scene is
        // current with the island scene as its target.
        Host.Click("MainMenu", "OnPlayButtonPressed");
        Assert.Equal(1, Constants.Selected_Level);
        Host.Wait(1);
        Assert.True(menu.fadeOverlay.m_CurrentScreenOverlayColor.a > 0.1f);
        Host.Wait(1.1f);
        Assert.Equal("LoadingScene", EngineLoop.CurrentScene);
        Assert.Equal("IslandSurvivalEscape", SwitchScreenScript.Target);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheStoreShowsEachItemBoughtEquippedOrForSaleAndEquipsAnother()
    {
        // Item 2 is marked bought before the menu loads, so the store shows item 1 as equipped and
        // item 2 with an equip button.
        PlayerPrefs.SetInt("ITEM_BOUGHT2", 1);
        LoadMainMenu();
        Host.Click("MainMenu", "onStorePressed");
        Assert.True(Find("StorePrefab/Item1/Equipped").activeSelf);           // the default item, bought and equipped
        Assert.False(Find("StorePrefab/Item1/Buy").activeSelf);
        Assert.True(Find("StorePrefab/Item2/Equip").activeSelf);              // bought, not equipped
        Assert.False(Find("StorePrefab/Item2/Equipped").activeSelf);

        // Equipping item 2 and reopening the store redraws both rows: the stored equipped id
        // becomes 2, item 1 falls back to an equip button and item 2 shows as equipped.
        Host.Click("StorePrefab/Item2", "setEquipped");
        Host.Click("MainMenu", "onStorePressed");
        Assert.Equal(2, PlayerPrefs.GetInt("ITEM_EQUIPPED"));
        Assert.False(Find("StorePrefab/Item1/Equipped").activeSelf);
        Assert.True(Find("StorePrefab/Item1/Equip").activeSelf);
        Assert.True(Find("StorePrefab/Item2/Equipped").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void PlayWithTutorialsDoneOpensTheLevelScreenOfTheCurrentChapterWhoseWindowsPlayTheirLevels()
    {
        TutorialsDone();
        // Escape level 14 lies in the second chapter, so the level screen opens there: chapter 2
        // is interactable, chapter 3 is not, and the ten windows start at level 10.
        PlayerPrefs.SetInt("EscapeLevel", 14);
        PlayerPrefs.SetInt("ITEM_EQUIPPED", 3);
        MainMenu menu = LoadMainMenu();
        // The start-up defaults do not replace an equipped item that is already stored.
        Assert.Equal(3, PlayerPrefs.GetInt("ITEM_EQUIPPED"));

        Host.Click("MainMenu", "OnPlayButtonPressed");
        Host.Wait(1);
        Assert.Equal(MainMenu.View.LEVELS, menu.currentView);
        Assert.True(Find("MainMenu/TopBar/restScreenBar").activeSelf);
        Assert.False(Find("MainMenu/TopBar/menuScreenBar").activeSelf);
        Assert.True(menu.ModeObj.activeSelf);
        // Screens in this menu are shown by moving them to their parent's origin and hidden by
        // moving them away, so the tests read localPosition rather than active state.
        Assert.Equal(Vector3.zero, menu.LevelsMain.transform.localPosition);
        Assert.True(Get<UnityEngine.UI.Button>("MainMenu/levels/Chapter2").interactable);
        Assert.False(Get<UnityEngine.UI.Button>("MainMenu/levels/Chapter3").interactable);
        var windows = menu.levels.GetComponentsInChildren<Sniper3DLevelWindow>();
        Assert.Equal(10, windows.Length);
        // Windows 0, 3, 4 and 5 carry levels 10, 13, 14 and 15. Window 3 (level 13) is open and
        // selected; window 4 (level 14) is not open.
        Assert.Equal(new[] { 10, 13, 14, 15 }, new[] { windows[0].LevelID, windows[3].LevelID, windows[4].LevelID, windows[5].LevelID });
        Assert.Equal(new[] { true, true, false }, new[] { windows[3].IsActive, windows[3].IsSelected, windows[4].IsActive });

        // Back from the level screen returns to the start view with its top bar and moves the
        // level panel away again.
        Host.Click("MainMenu", "OnBackButtonPressed");
        Host.Wait(1);
        Assert.Equal(MainMenu.View.START, menu.currentView);
        Assert.True(Find("MainMenu/TopBar/menuScreenBar").activeSelf);
        Assert.NotEqual(Vector3.zero, menu.LevelsMain.transform.localPosition);

        Host.Click("MainMenu", "OnAdCoinsPressed");                      // the in-app screen, and back closes it
        Host.Wait(1);
        Assert.Equal(Vector3.zero, menu.IAPScreen.transform.localPosition);
        Host.Click("MainMenu", "OnBackButtonPressed");
        Host.Wait(1);
        Assert.NotEqual(Vector3.zero, menu.IAPScreen.transform.localPosition);
        // The cash button opens the in-app screen with its cash panel already in place, which is
        // why back is pressed twice below.
        Host.Click("MainMenu", "OnAdCashPressed");                       // straight to its cash offers
        Host.Wait(1);
        Assert.Equal(Vector3.zero, Find("MainMenu/IAPScreen/CashPanel").transform.localPosition);
        Host.Click("MainMenu", "OnBackButtonPressed");                   // a first back closes the cash offers, a second the screen
        Host.Wait(1);
        Assert.NotEqual(Vector3.zero, Find("MainMenu/IAPScreen/CashPanel").transform.localPosition);
        Assert.Equal(Vector3.zero, menu.IAPScreen.transform.localPosition);
        Host.Click("MainMenu", "OnBackButtonPressed");
        Host.Wait(1);
        Assert.NotEqual(Vector3.zero, menu.IAPScreen.transform.localPosition);

        Host.Click("MainMenu", "OnPlayButtonPressed");
        Host.Wait(1);
        Host.Click("LevelButtonPrefab(Clone)[3]", "OnLevelWindowClicked");  // an open window plays its level
        Host.Wait(5);
        // Five seconds after the click, the island scene runs with level 14 selected.
        Assert.Equal(("IslandSurvivalEscape", 14), (EngineLoop.CurrentScene, Constants.Selected_Level));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void EnergyRefillWithTooFewCoinsTakesNoneAndOpensTheInAppScreen()
    {
        PlayerPrefs.SetInt("EnergyManager.Energy", 4);
        PlayerPrefs.SetInt("PlayerCoins", 10);
        MainMenu menu = LoadMainMenu();
        Host.Click("MainMenu", "OnEnergyPressed");
        Host.Wait(1);
        Assert.True(menu.energyFillButton.activeSelf);
        Host.Click("MainMenu", "OnEnergyRefillPressed");
        Host.Wait(1);
        // With 10 coins the refill is refused: coins and energy keep their values, and the in-app
        // screen is moved into view.
        Assert.Equal(10, PreferenceManager.getPlayerCoins());
        Assert.Equal(4, EnergyManager.EnergyValue);
        Assert.Equal(Vector3.zero, menu.IAPScreen.transform.localPosition);
        Assert.Empty(EngineLoop.Exceptions);
    }

    /// <summary>
    /// Starts the host in the hintMode scene, waits a second, presses the HUD's mission continue
    /// button and waits again. Each old-HUD test therefore begins in play with the mission briefing
    /// dismissed.
    /// </summary>
    HudScript_old LoadHintMode()
    {
        Host.Start();
        Host.Load("hintMode");
        Host.Wait(1);
        Host.Click("HUD", "onMissionContinuePressed");
        Host.Wait(1);
        return Get<HudScript_old>("HUD");
    }

    [Fact]
    public void LevelSwitchHandlerStartsAtTheMissionTypesPlaceCompletesTheLevelAndContinues()
    {
        LoadHintMode();                                                   // its first level
        var player = Get<PlayerScript>("player");
        int coins = PreferenceManager.getPlayerCoins();
        // The first level's mission type is PointAtoB, whose first starting place puts the player
        // at (0, 0, 20).
        Host.Click("LevelSwitchHandler", "setStartingPosition");
        Assert.Equal(new Vector3(0, 0, 20), player.transform.position);     // PointAtoB, place 1

        // Completing the level stores Level 1, unlocks escape level 2, and takes control and the
        // gun from the player at once. The result screen is checked only after the seven-second
        // wait.
        Host.Click("LevelSwitchHandler", "OnLevelComplete");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("EscapeLevel"));
        Assert.False(player.controlScript.enabled);
        Assert.False(player.controlScript.gun.activeSelf);
        Host.Wait(7);
        var screen = Get<LevelCompleteFailScript>("HUD/levelFailComplete");
        Assert.True(screen.gameObject.activeSelf);
        Assert.True(screen.WinTitle.activeSelf);
        Assert.Equal("1", screen.cashCollectedWin.text);
        // The win screen's cash text of "1" matches the single coin added to the stored total.
        Assert.Equal(coins + 1, PreferenceManager.getPlayerCoins());

        // Continuing hides the result screen, turns off the first starting place and gives control
        // back to the player.
        Host.Click("HUD/levelFailComplete", "OnContinue");
        Assert.False(screen.gameObject.activeSelf);
        Assert.False(Find("LevelSwitchHandler/PABstartingPos1").activeSelf);
        Assert.True(player.controlScript.enabled);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void OldHudDeathShowsTheLoseScreenWithAReviveCountdownAndRevivedPlayerCanDieAgain()
    {
        HudScript_old hud = LoadHintMode();
        var screen = Get<LevelCompleteFailScript>("HUD/levelFailComplete");
        // Touching the spikes kills the player. Three seconds later the lose screen shows, with
        // the revive countdown at 4 and a failure event for Mission1 in the analytics log.
        Host.Send("spikes", "OnTriggerEnter", "player");
        Host.Wait(3);
        Assert.True(screen.gameObject.activeSelf);
        Assert.True(screen.LoseTitle.activeSelf);
        Assert.False(screen.WinTitle.activeSelf);
        Assert.Equal("4", screen.ReviveTime.text);
        Assert.True(screen.ReviveButton.activeSelf);
        Assert.Contains("analytics: design Mission1:Fail", Log);

        // Revive hides the lose screen, brings back the HUD items and resets health to 100 with
        // the dead flag cleared.
        Host.Click("HUD", "OnRevivePressed");
        Host.Wait(1);
        Assert.False(screen.gameObject.activeSelf);
        Assert.True(hud.hudItems.activeSelf);
        Assert.Equal(100, Get<HealthController>("player").health);
        Assert.False(Get<Controller3DExample>("player").isDead);
        Host.Wait(1.75f);
        Assert.Equal("05:00", hud.timerText.text);                         // one countdown, a second a second
        // Four seconds of play take exactly four seconds off the timer, from 05:00 to 04:56.
        Host.Wait(4);
        Assert.Equal("04:56", hud.timerText.text);

        // A second death while the timer runs shows the lose screen again. The value read just
        // after it must stay the same over the next five seconds.
        Host.Send("spikes", "OnTriggerEnter", "player");
        Host.Wait(1);
        Assert.True(screen.gameObject.activeSelf);
        string time = hud.timerText.text;                                 // the countdown stops at death
        Host.Wait(5);
        Assert.Equal(time, hud.timerText.text);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
