/*
 * The in-app store screen that the menu slides in and out. Its coins and cash buttons open the matching offers
 * panel (onGetCoins / onGetCash, also sent by the store); onBACK closes an open panel first, then the screen, and
 * answers whether the screen is still showing. Choosing an offer starts its purchase: gold offers are the "Coins"
 * products of InAppHandler (offer 1 is the energy refill), cash offers its "Cash" products.
 */
using System;
using UnityEngine;

public class IAPScreenManager : MonoBehaviour
{
    public AnimateTweenUsingPositionArray CoinsPanel;
    public AnimateTweenUsingPositionArray CashPanel;
    public AnimateTweenUsingPositionArray CoinsButton;
    public AnimateTweenUsingPositionArray CashButton;

    private AnimateTweenUsingPositionArray openPanel;

    private static readonly Action[] goldOffers =
    {
        InAppHandler.Purchase_Coins1, InAppHandler.Purchase_Coins2, InAppHandler.Purchase_Coins3, InAppHandler.Purchase_Coins4,
        InAppHandler.Purchase_Coins5, InAppHandler.Purchase_Coins6, InAppHandler.Purchase_Coins7
    };

    private static readonly Action[] cashOffers =
    {
        InAppHandler.Purchase_Cash1, InAppHandler.Purchase_Cash2, InAppHandler.Purchase_Cash3, InAppHandler.Purchase_Cash4,
        InAppHandler.Purchase_Cash5, InAppHandler.Purchase_Cash6, InAppHandler.Purchase_Cash7
    };

    void onGetCoins()
    {
        OpenPanel(CoinsPanel);
    }

    void onGetCash()
    {
        OpenPanel(CashPanel);
    }

    void OpenPanel(AnimateTweenUsingPositionArray panel)
    {
        openPanel = panel;
        panel.InAnimation();
        CoinsButton.OutAnimation();
        CashButton.OutAnimation();
    }

    public bool onBACK()
    {
        if (openPanel != null)
        {
            openPanel.OutAnimation();
            openPanel = null;
            CoinsButton.InAnimation();
            CashButton.InAnimation();
            return true;
        }
        GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
        return false;
    }

    public void Offer1Selected()
    {
        GoldOfferSelected(0);
    }

    void GoldOfferSelected(int index)
    {
        if (index < goldOffers.Length)
            goldOffers[index]();
    }

    void CashOfferSelected(int index)
    {
        if (index < cashOffers.Length)
            cashOffers[index]();
    }
}
