// The gun store and the in-app purchase screens, run as the host runs them.
using System;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// Starts the game, opens the store from the main menu and selects the gun with the given
    /// index, then waits a second so the store has settled before a test reads its price or
    /// buttons.
    /// </summary>
    void OpenStoreAt(int gun)
    {
        Host.Start();
        Host.Click("MainMenuManager", "OnStoreButtonPressed");
        Host.Click("StoreMenu", "onSniperButton", gun.ToString());
        Host.Wait(1);
    }

    /// <summary>
    /// Clicks on this path go to OnBuyGun on the buy button under the store's bottom bar, not on
    /// StoreMenu itself.
    /// </summary>
    const string BuyButton = "StoreMenu/MachineBottomBar/ButtonBuyGun";

    /// <summary>
    /// A panel counts as shown only when its local position is exactly the origin, so a hidden
    /// panel is expected to sit elsewhere while staying active; new hides the inherited member of
    /// the same name.
    /// </summary>
    new static bool Shown(string panel) => Find(panel).transform.localPosition == Vector3.zero;

    [Fact]
    public void BuyingAGunTakesItsPriceFromThePlayersCashAndSavesIt()
    {
        // 5000 cash minus the gun's price of 1000 leaves 4000, which both the saved preference and
        // the _PlayerCash label must show; the buy button then gives way to the equip button.
        PlayerPrefs.SetInt("PlayerCash", 5000);
        OpenStoreAt(2);
        Assert.Equal("1000", Get<Text>("GunPrice").text);
        Assert.True(Find("ButtonBuyGun").activeSelf);

        Host.Click(BuyButton, "OnBuyGun");
        Host.Wait(1);
        Assert.Equal(4000, PlayerPrefs.GetInt("PlayerCash"));
        Assert.True(ServerPreference.GetIsWeaponPurchased(2));
        Assert.Equal("4000", Get<Text>("_PlayerCash").text);
        Assert.False(Find("ButtonBuyGun").activeSelf);
        Assert.True(Find("ButtonquipGun").activeSelf);
        Assert.Contains("audio: play gunBuySound", Log);

        // Equipping the gun opened at store index 2 saves 1 as SelectedGun.
        Host.Click("StoreMenu", "OnSelectGun");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedGun"));
        // Gun 3 costs 2500: cash goes from 4000 to 1500, and its buy sound makes the second play
        // line in the log.
        Host.Click("StoreMenu", "onSniperButton", "3");
        Host.Click(BuyButton, "OnBuyGun");
        Assert.Equal(1500, PlayerPrefs.GetInt("PlayerCash"));
        Assert.Equal(2, Log.Split("audio: play gunBuySound").Length - 1);   // the first sound has ended
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void BuyingWithoutEnoughCashTakesNothingAndOpensTheCashOffersThatBackCloses()
    {
        // 900 is below the 1000 price of gun 2, so the buy turns into a failed billing attempt for
        // sase0008, leaves cash and ownership unchanged and opens the IAP screen at its cash
        // panel, not the coins panel.
        PlayerPrefs.SetInt("PlayerCash", 900);
        OpenStoreAt(2);
        Host.Click(BuyButton, "OnBuyGun");
        Host.Wait(1);

        Assert.Equal(900, PlayerPrefs.GetInt("PlayerCash"));
        Assert.False(ServerPreference.GetIsWeaponPurchased(2));
        Assert.Contains("billing: purchase sase0008: failed, not paid", Log);
        Assert.True(Shown("IAPScreen") && Shown("CashPanel"));
        Assert.False(Shown("CoinsPanel"));

        // Back closes one layer at a time: the first press hides only the cash panel, the second
        // the IAP screen, and the store's bottom bar stays shown throughout.
        Host.Click("MainMenuManager", "OnBackPressed");
        Host.Wait(1);
        Assert.False(Shown("CashPanel"));
        Assert.True(Shown("IAPScreen") && Shown("MachineBottomBar"));
        Host.Click("MainMenuManager", "OnBackPressed");
        Host.Wait(1);
        Assert.False(Shown("IAPScreen"));
        Assert.True(Shown("MachineBottomBar"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void MenuOpensAndClosesTheCoinsPanelAndItsOffersFailUnpaid()
    {
        Host.Start();
        // After these two menu actions the IAP screen shows its coins panel, with the coin and
        // cash buttons moved out of view.
        Host.Click("MainMenuManager", "OnAdCoinsPressed");
        Host.Click("MainMenuManager", "OnIAPGetCoins");
        Host.Wait(1);
        Assert.True(Shown("IAPScreen") && Shown("CoinsPanel"));
        Assert.False(Shown("CoinsButton") || Shown("CashButton"));

        // Gold offer 2 requests sase0003; its failure must reach InAppHandler and leave coins and
        // cash at their base values.
        Host.Click("IAPScreen", "GoldOfferSelected", "2");
        Host.Wait(1);
        Assert.Contains("billing: purchase sase0003: failed, not paid", Log);
        Assert.Contains("InAppHandler: purchaseFailedEvent", Log);
        Assert.Equal(PreferenceManager.BASE_COINS, PreferenceManager.getPlayerCoins());
        Assert.Equal(PreferenceManager.BASE_CASH, PreferenceManager.getPlayerCash());

        // PopMenuAct hides the coins panel and brings the coin and cash buttons back into view.
        Host.Click("MainMenuManager", "PopMenuAct");
        Host.Wait(1);
        Assert.False(Shown("CoinsPanel"));
        Assert.True(Shown("CoinsButton") && Shown("CashButton"));
        Assert.Empty(EngineLoop.Exceptions);
    }

    [Fact]
    public void APaidPurchaseIsRefusedByTheReceiptServerAndGrantsNothing()
    {
        // Energy is saved as 3 before start so the test can check that a refused energy purchase
        // leaves it at 3.
        PlayerPrefs.SetInt("EnergyManager.Energy", 3);
        Host.Start();
        Host.Click("MainMenuManager", "OnEnergyPressed");
        Host.Click("Energy", "OnEnergyRefillPressed");
        // The store's answer for a paid purchase, made here: the billing stand-in never pays.
        var paid = (Action<string, string>)typeof(GoogleIABManager)
            .GetField("purchaseCompleteAwaitingVerificationEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        // The first argument is the purchase JSON naming wise.energy and the second is passed
        // empty; after the receipt server refuses, energy stays at 3 and no consume call is
        // logged.
        paid("{\"productId\":\"wise.energy\"}", "");
        Host.Wait(1);

        Assert.Contains("server: verify purchase: refused", Log);
        Assert.Equal(3, EnergyManager.EnergyValue);
        Assert.DoesNotContain("billing: consume", Log);
    }

    [Fact]
    public void InAppScreenOpensThePanelTheStoreAskedForAndCloses()
    {
        // 40 coins are saved before start, so coinCurrency must show 40 and a failed Offer1
        // purchase must keep the balance at 40.
        PlayerPrefs.SetInt("PlayerCoins", 40);
        Host.Start();
        Host.Load("InAppScreen");
        Host.Wait(1);
        Assert.True(Find("InAppScreen/CoinsPanel").activeSelf);
        Assert.False(Find("InAppScreen/CashPanel").activeSelf);
        Assert.Equal("40", Get<TextMesh>("coinCurrency").text);

        // Offer1 requests sase0008 and logs the design event Level1:Store:Coins25 even though the
        // purchase fails.
        Host.Click("InAppScreen", "Offer1Selected");
        Host.Wait(1);
        Assert.Contains("billing: purchase sase0008: failed, not paid", Log);
        Assert.Contains("analytics: design Level1:Store:Coins25", Log);
        Assert.Equal(40, PreferenceManager.getPlayerCoins());

        // Closing deactivates the InAppScreen object itself, unlike the store panels above, which
        // are only moved.
        Host.Click("InAppScreen", "OnClosePressed");
        Assert.False(Find("InAppScreen").activeSelf);
        Assert.Empty(EngineLoop.Exceptions);
    }
}
