/*
 * Runs the store screen. On enable it shows one of two panels depending on Constants.CashSelected,
 * slides into view, and subscribes to InAppHandler's static ad-status and purchase events; on
 * disable it unsubscribes. Offer handlers start a purchase through InAppHandler and log a
 * level-tagged analytics event. Balance labels are re-read from PreferenceManager at start and
 * after each granted purchase.
 */
using UnityEngine;

public class InAppScreenHandler : MonoBehaviour
{
    public TextMesh coinCurrency;
    public TextMesh cashCurrency;

    public GameObject CoinsPanel;
    public GameObject CashPanel;

    void Start()
    {
        // initialize is guarded by a static flag, so calling it here and from InAppHandler.Start
        // initializes billing only once.
        InAppHandler.initialize();
        reloadCash();
    }

    void OnEnable()
    {
        Debug.Log(Constants.CashSelected);
        
        if (Constants.CashSelected)
        {
            CashPanel.SetActive(true);
            CoinsPanel.SetActive(false);
        }
        else
        {
            CoinsPanel.SetActive(true);
            CashPanel.SetActive(false);
        }
        
        LeanTween.moveLocalY(gameObject, 20, 1f).setEase(LeanTweenType.easeInBack);
        // Each += is paired with a -= in OnDisable, so a hidden screen stops receiving the static
        // events and re-enabling does not add duplicate handlers.
        InAppHandler.AdStatusRecieved += AdStatus;

        InAppHandler.CashPurchased += updateCash;
    }


    void OnDisable()
    {
        InAppHandler.AdStatusRecieved -= AdStatus;

        InAppHandler.CashPurchased -= updateCash;
    }

    /// <summary>
    /// The amount is only logged; the labels are refreshed from stored preferences, which
    /// InAppHandler updates for currency items before raising CashPurchased.
    /// </summary>
    void updateCash(int c)
    {
        print("Coins bought" + c);
        reloadCash();
    }


    void reloadCash()
    {
        coinCurrency.text = "" + PreferenceManager.getPlayerCoins();
        cashCurrency.text = "" + PreferenceManager.getPlayerCash();
    }

    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
        // Only true marks ads removed; the false that InAppHandler sends after an inventory query
        // changes nothing.
        if (status)
        {
            PreferenceManager.AdsRemoved = true;
        }
    }

    void Offer1Selected()
    {
        
        InAppHandler.Purchase_Cash1();
        // At level 3 this logs "Level3:Store:Coins25".
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber().ToString()+":Store:Coins25");
    }

    void Offer2Selected()
    {
        
            InAppHandler.Purchase_Cash2();
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins75");
 
    }
    void Offer3Selected()
    {
 
        InAppHandler.Purchase_Cash3();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins150");
    }

    void Offer4Selected()
    {
    
        InAppHandler.Purchase_Cash4();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Coins275");
    }

    void Offer5Selected()
    {
   
        InAppHandler.Purchase_Cash5();
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:Cash50000");
    }

    public void OnClosePressed()
    {
        LeanTween.moveLocalY(gameObject, 500, 1f).setEase(LeanTweenType.easeSpring);
        gameObject.SetActive(false);
    }
}
