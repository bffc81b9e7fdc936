// The energy: its count in PlayerPrefs, one unit back every ten minutes, and the menu's energy panel.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks the energy count through the menu. Each test seeds the saved count and the refill start
/// in PlayerPrefs, starts the game and opens the energy panel with MainMenuManager.OnEnergyPressed.
/// It then reads EnergyManager's statics, the panel's texts and the top bar's fill, which is the
/// count over 10.
/// </summary>
public class EnergyTests : GameTest
{
    [Fact]
    public void EnergyComesBackAUnitAtTheEndOfEachIntervalAndTheTopBarFollows()
    {
        PlayerPrefs.SetInt("EnergyManager.Energy", 8);
        // The refill start is a round-trip UTC timestamp 595 seconds back, so with the ten-minute
        // interval the next unit is about 5 seconds away.
        PlayerPrefs.SetString("EnergyManager.RefillStart", DateTime.UtcNow.AddSeconds(-595).ToString("o", CultureInfo.InvariantCulture));
        Host.Start();
        Host.Click("MainMenuManager", "OnEnergyPressed");
        Assert.Equal(8, EnergyManager.EnergyValue);
        // The range is 1 to 5 rather than exactly 5 because real time passes between seeding the
        // timestamp and reading it.
        Assert.InRange(EnergyManager.RemainingSeconds, 1, 5);
        // A few seconds left still reads as 1 minute, because the panel rounds up.
        Assert.Equal("1", Get<Text>("energyTime").text);
        Assert.True(Find("energyFillButton").activeSelf);
        // 8 of 10 units gives a fill of 0.8.
        Assert.Equal(0.8f, Get<Image>("_EnergyBar").fillAmount, 3);

        Host.Wait(5);
        Assert.Equal(9, PlayerPrefs.GetInt("EnergyManager.Energy"));
        Assert.Equal(0.9f, Get<Image>("_EnergyBar").fillAmount, 3);
        // The interval starts over once the unit lands, so nearly the full 600 seconds remain.
        Assert.InRange(EnergyManager.RemainingSeconds, 595, 600);
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void RefillButtonOffersTheEnergyPackWhichFailsUnpaid()
    {
        PlayerPrefs.SetInt("EnergyManager.Energy", 3);
        Host.Start();
        Host.Click("MainMenuManager", "OnEnergyPressed");
        // The panel's refill starts a purchase of the energy pack. The host's billing reports it
        // unpaid, so the count stays at 3.
        Host.Click("Energy", "OnEnergyRefillPressed");
        Host.Wait(1);

        Assert.Contains("billing: purchase wise.energy: failed, not paid", Log);
        Assert.Equal(3, EnergyManager.EnergyValue);
        Assert.True(EnergyManager.HasEnoughEnergyToPlay());
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void FullEnergySaysSoAndItsRefillButtonOnlyClosesThePanel()
    {
        Host.Start();
        Host.Click("MainMenuManager", "OnEnergyPressed");
        Assert.Equal("YOUR ENERGY IS CURRENTLY FULL", Get<Text>("energyFillText").text);
        Assert.False(Find("energyFillButton").activeSelf);
        Host.Wait(1);
        // After the slide the panel stands at the origin, its shown place.
        Assert.Equal(Vector3.zero, Find("Energy").transform.localPosition);

        // With full energy the refill button is hidden. Pressing it anyway starts no purchase and
        // only slides the panel away.
        Host.Click("Energy", "OnEnergyRefillPressed");
        Host.Wait(1);
        Assert.DoesNotContain("billing: purchase", Log);
        Assert.NotEqual(Vector3.zero, Find("Energy").transform.localPosition);
        Assert.Empty(EngineLoop.Exceptions);

        Play(6);                                                            // a unit spent, then back to the kept menu
        Host.Click("Hud", "onPause");
        Host.Click("Hud", "onPauseYes");
        Host.Wait(2);
        Host.Click("MainMenuManager", "OnEnergyPressed");
        Assert.Equal(9, EnergyManager.EnergyValue);
        // The interval began when the unit was spent a little earlier, so under 600 seconds
        // remain. For example, 580 seconds is 9.67 minutes, shown as 10.
        Assert.InRange(EnergyManager.RemainingSeconds, 541, 599);
        Assert.Equal("10", Get<Text>("energyTime").text);                  // in minutes, rounded up
        Assert.Empty(EngineLoop.Exceptions);
    }
}
