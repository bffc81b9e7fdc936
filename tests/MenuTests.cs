// The main menu's jobs, run as the host runs them.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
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
        Assert.Equal("2", Get<Text>("_LevelupValue").text);
        Assert.Equal(560f / 980f, Get<Image>("_LevelupBar").fillAmount, 3);
        Assert.Equal(0.4f, Get<Image>("_EnergyBar").fillAmount, 3);
        Assert.Equal(Vector3.zero, Find("TopBar").transform.localPosition);     // slid in by MainMenuManager.Start
        Assert.Contains("ads: show main menu ad", Log);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
