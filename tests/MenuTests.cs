// The main menu's jobs, run as the host runs them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Exercises the main menu through MainMenuManager and its panels. Each test seeds PlayerPrefs,
/// starts the host and calls menu methods by name, waiting for sliding panels to settle. It then
/// checks the top bar, the episode and level windows, scene loads in the log and the energy spent.
/// The menu tutorial runs unless its flag is saved.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Waits one second after the click so a panel's slide has finished before Shown is checked.
    /// </summary>
    void Menu(string method)
    {
        Host.Click("MainMenuManager", method);
        Host.Wait(1);
    }

    /// <summary>
    /// Each level window belongs to the chapter currently shown in the container.
    /// </summary>
    static Sniper3DLevelWindow[] LevelWindows() => Find("LevelButtonContainer").GetComponentsInChildren<Sniper3DLevelWindow>();

    [Fact]
    public void MenuStartShowsSavedCoinsCashXpAndEnergyInTheTopBar()
    {
        PlayerPrefs.SetInt("PlayerCoins", 77);
        PlayerPrefs.SetInt("PlayerCash", 5400);
        PlayerPrefs.SetInt("EscapeLevel", 5);          // 560 XP: XP level 2 of 980
        PlayerPrefs.SetInt("EnergyManager.Energy", 4);
        Host.Start();

        Assert.Equal("77", Get<Text>("_PlayerCoins").text);
        Assert.Equal("5400", Get<Text>("_PlayerCash").text);
        // 560 XP falls in XP level 2, and the bar's fill is 560 over 980.
        Assert.Equal("2", Get<Text>("_LevelupValue").text);
        Assert.Equal(560f / 980f, Get<Image>("_LevelupBar").fillAmount, 3);
        // 4 of 10 energy units fills the bar to 0.4.
        Assert.Equal(0.4f, Get<Image>("_EnergyBar").fillAmount, 3);
        Assert.Equal(0.54f, Find("medalsBar/bar").transform.localScale.x, 3);   // 5400 cash of 10000
        Assert.Equal(Vector3.zero, Find("TopBar").transform.localPosition);     // slid in by MainMenuManager.Start
        // Starting the menu asks for its ad.
        Assert.Contains("ads: show main menu ad", Log);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void BackClosesTheOpenedPanelsNewestFirst()
    {
        Host.Start();
        Menu("OnLevelUpScreen");
        Menu("onRateUs");
        // Two panels are opened over the menu's own bottom bar.
        Assert.True(Shown("LevelUp") && Shown("RateUs") && Shown("MainMenuBottomBar"));

        Menu("OnBackPressed");
        // Back closes the newest panel first, so RateUs goes before LevelUp.
        Assert.False(Shown("RateUs"));
        Assert.True(Shown("LevelUp"));
        Menu("OnBackPressed");
        Assert.False(Shown("LevelUp"));
        Assert.True(Shown("MainMenuBottomBar"));
        Menu("OnBackPressed");                          // the main menu's own bar is the oldest
        Assert.False(Shown("MainMenuBottomBar"));
        Menu("OnBackPressed");                          // nothing left to close
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void PlayInTheTutorialSpendsEnergyAndLoadsTheNextTutorialLevel()
    {
        PlayerPrefs.SetInt("endTutorial", 2);
        Host.Start();
        Host.Click("MainMenuManager", "OnPlayNew");
        // With two tutorial levels done, Play picks level 3.
        Assert.Equal(3, Constants.Selected_Level);
        Assert.Equal(0.9f, Get<Image>("_EnergyBar").fillAmount, 3);     // the top bar follows the energy spent
        Host.Wait(1.5f);
        // The loading scene comes first and the gameplay scene about a second after it; by then 9
        // energy units are saved.
        Assert.Contains("scene: load LoadingScene", Log);
        Assert.Empty(EngineLoop.Exceptions);
        Host.Wait(1);
        Assert.Contains("scene: load IslandSurvivalEscape", Log);
        Assert.Equal(9, PlayerPrefs.GetInt("EnergyManager.Energy"));
    }

    [Fact]
    public void PlayWithoutEnergyOpensTheEnergyPanel()
    {
        PlayerPrefs.SetInt("EnergyManager.Energy", 0);
        Host.Start();
        Menu("OnPlayNew");
        Host.Wait(1);
        // With no energy, Play opens the energy panel and hides the top bar.
        Assert.True(Shown("Energy"));
        Assert.False(Shown("TopBar"));
        // The menu's own load line is removed first, so any other scene load would fail the check.
        Assert.DoesNotContain("scene: load", Log.Replace("scene: load Menu", ""));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AfterTheTutorialPlayShowsEpisodesAndLevelsAndAnOpenLevelPlays()
    {
        PlayerPrefs.SetInt("endTutorial", 5);
        PlayerPrefs.SetInt("EscapeLevel", 12);
        PlayerPrefs.SetInt("Latest_Level", 11);
        Host.Start();
        Menu("OnPlayNew");

        EpisodePanelData[] cards = Find("ContentPanel").GetComponentsInChildren<EpisodePanelData>();
        Assert.Equal(new[] { "EPISODE 1", "EPISODE 2", "EPISODE 3" }, cards.Select(c => c.Title.text));
        // Progress up to level 12 opens episodes 1 and 2; episode 3 stays inactive and its chapter
        // button cannot be pressed.
        Assert.Equal(new[] { true, true, false }, cards.Select(c => c.ActivePanel.activeSelf));
        Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(i => Get<Button>("Chapter" + i).interactable));
        Assert.True(Shown("LevelsEpisode") && Shown("BackButton"));

        Sniper3DLevelWindow[] windows = LevelWindows();                   // the chapter of level 12: levels 11 to 20
        // Level IDs count from 0, so the windows for levels 11 to 20 carry IDs 10 to 19.
        Assert.Equal(Enumerable.Range(10, 10), windows.Select(w => w.LevelID));
        // Only levels 11 and 12 are open; 12 is the highest level reached.
        Assert.Equal(new[] { true, true }, windows.Select(w => w._LevelButton.interactable).Take(2));
        Assert.All(windows.Skip(2), w => Assert.False(w._LevelButton.interactable));   // locked: cannot be pressed

        Host.Run("click LevelButtonPrefab(Clone)[2] OnLevelWindowClicked");
        // Index 2 is level 13, which is locked, so the host refuses the click and logs an error.
        Assert.Contains("error: LevelButtonPrefab(Clone)[2] is not interactable", Log);
        Host.Run("click LevelButtonPrefab(Clone)[1] OnLevelWindowClicked");
        // Index 1 is level 12; clicking it selects the level, sets its title, loads the game and
        // spends a unit.
        Assert.Equal(12, Constants.Selected_Level);
        Assert.Equal("LEVEL 12", Constants.MissionTitle);
        Host.Wait(0.5f);
        Assert.Contains("scene: load LoadingScene", Log);
        Assert.Equal(9, PlayerPrefs.GetInt("EnergyManager.Energy"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void AComingSoonLevelShowsComingSoonAndDoesNotPlay()
    {
        PlayerPrefs.SetInt("endTutorial", 5);
        PlayerPrefs.SetInt("EscapeLevel", 26);
        Host.Start();
        Menu("OnPlayNew");
        Sniper3DLevelWindow[] windows = LevelWindows();
        // Progress at 26 shows the last chapter: IDs 20 to 25, the six levels 21 to 26.
        Assert.Equal(Enumerable.Range(20, 6), windows.Select(w => w.LevelID));

        // Index 5 is level 26, which shows the coming-soon panel, loads nothing and leaves the
        // energy at 10.
        Host.Click("LevelButtonPrefab(Clone)[5]", "OnLevelWindowClicked");
        Host.Wait(1.5f);
        Assert.True(Shown("ComingSoon"));
        Assert.DoesNotContain("scene: load LoadingScene", Log);
        Assert.Equal(10, EnergyManager.EnergyValue);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void TheMenuTutorialPointsAtPlayAndTheStoreTutorialAtTheLevelStart()
    {
        Host.Start();
        // On a first start the play hint is shown, the play button pulses and the welcome event is
        // logged.
        Assert.True(Find("PlayButtonHint").activeSelf);
        Assert.NotEqual(1f, Find("LevelButton").transform.localScale.x);   // the play button pulses
        Assert.Contains("analytics: design Welcome", Log);

        // Finishing the store's gun tutorial opens the play panel, hides the shop button, makes
        // the start button pulse and saves the tutorial's flag.
        Host.Click("StoreMenu", "GunBuyTutorialComplete");
        Host.Wait(0.3f);
        Assert.True(Find("PlayPanel").activeSelf);
        Assert.False(Find("ShopButtonEp1").activeSelf);
        Assert.NotEqual(1f, Find("StartButtonEp1").transform.localScale.x);
        Assert.Equal(1, PlayerPrefs.GetInt("SNIPER3D_STORE_TUTORIAL_BUY_GUN"));

        // The start button plays the chosen level, spending a unit.
        Host.Click("StartButtonEp1", "OnLevelPlay");                      // the level start plays the chosen level
        Host.Wait(1.5f);
        Assert.Equal("IslandSurvivalEscape", EngineLoop.CurrentScene);
        Assert.Equal(9, PlayerPrefs.GetInt("EnergyManager.Energy"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void NoMenuTutorialOnceDone()
    {
        // With the menu tutorial's flag saved there is no hint, no pulse and no welcome event.
        PlayerPrefs.SetInt("SNIPER3D_MENU_TUTORIAL", 1);
        Host.Start();
        Assert.False(Find("PlayButtonHint").activeSelf);
        Assert.Equal(1f, Find("LevelButton").transform.localScale.x);
        Assert.DoesNotContain("Welcome", Log);
    }
}
