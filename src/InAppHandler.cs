using UnityEngine;
using System.Collections.Generic;

using Prime31;

public class InAppHandler : MonoBehaviour
{
    public const string InAppID_Coins1 = "wise.energy";
    public const string InAppID_Coins2 = "sase0002";
    public const string InAppID_Coins3 = "sase0003";
    public const string InAppID_Coins4 = "sase0004";
    public const string InAppID_Coins5 = "sase0005";
    public const string InAppID_Coins6 = "sase0006";
    public const string InAppID_Coins7 = "sase0007";

    public const string InAppID_Cash1 = "sase0008";
    public const string InAppID_Cash2 = "sase0009";
    public const string InAppID_Cash3 = "sase0010";
    public const string InAppID_Cash4 = "sase0011";
    public const string InAppID_Cash5 = "sase0012";
    public const string InAppID_Cash6 = "sase0013";
    public const string InAppID_Cash7 = "sase0014";

    public const int Energy1 = 10;

	public const int Coins1 = 15;
	public const int Coins2 = 30;
	public const int Coins3 = 80;
	public const int Coins4 = 165;
    public const int Coins5 = 250;
    public const int Coins6 = 520;
    public const int Coins7 = 900;
    
    public const int Cash1 = 3750;
	public const int Cash2 = 7500;
	public const int Cash3 = 20000;
	public const int Cash4 = 41250;
    public const int Cash5 = 62500;
    public const int Cash6 = 130000;
    public const int Cash7 = 225000;

        
	private bool doneInit = false;
	private bool shownOnce = false; 

    //we need to retry querying inventory in some cases when the purchase flow is aborted early for some reason
    public static bool ShouldQueryInventory = false;
    public static bool areAdsDisabled = false;
    public static int[] GoldQuantities = { 15, 40, 80, 160, 250, 450, 700, 1000 };
    public static int[] CashQuantities = { 2070, 5520, 11040, 22080, 34500, 62100, 96600, 96600, 138000 };

    static bool initialized = false;

    public static event System.Action<bool> AdStatusRecieved = delegate { };
    public static event System.Action<int> CashPurchased = delegate { };
    public static event System.Action InAppCanceled = delegate { };
    public static event System.Action InAppCompleted = delegate { };
    public static event System.Action ContinuePurchased;
    public static event System.Action AirstrikePurchased;


    void Start()
	{
		GameObject.DontDestroyOnLoad(this);
		initialize ();
	}

    private void inappPurchased()
    {
        Constants.isInappPurchased = true;
    }

    public static void initialize()
	{
		if (!initialized)
		{
            #if UNITY_ANDROID

            string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

            GoogleIAB.init(key);

            Debug.Log("after init");
#endif
			initialized = true;
		}
		else
		{
			Debug.Log("InAppHandler: InApp Already initialized.");
		}
	}


    void OnEnable()
    {
        #if UNITY_ANDROID
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        #endif
    }

    void AdStatus(bool status)
    {
        print("Ad Status = " + status);
    }

    void OnDisable()
    {
        #if UNITY_ANDROID
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
        #endif

    }
  
	void OnDestroy()
	{
       
	}
	

	void itemDataRequestFailedEvent()
	{
		Debug.Log("InAppHandler: itemDataRequestFailedEvent");
	}
	

	void purchaseUpdatesRequestFailedEvent()
	{
		Debug.Log("InAppHandler: purchaseUpdatesRequestFailedEvent");
	}


	void onSdkAvailableEvent( bool isTestMode )
	{
		Debug.Log( "InAppHandler: onSdkAvailableEvent. isTestMode: " + isTestMode );
	}


	void onGetUserIdResponseEvent( string userId )
	{
		Debug.Log( "InAppHandler: onGetUserIdResponseEvent: " + userId );
	}

    
    #region:InApp_ANDROID_METHODS
    void billingSupportedEvent()
    {   
        Debug.Log( "InAppHandler: billingSupportedEvent" );
        ShouldQueryInventory = true;

        GoogleIAB.queryInventory( new string[] { InAppID_Coins1, InAppID_Coins2, InAppID_Coins3, InAppID_Coins4, InAppID_Coins5, InAppID_Coins6, InAppID_Coins7, InAppID_Cash1, InAppID_Cash2, InAppID_Cash3, InAppID_Cash4, InAppID_Cash5, InAppID_Cash6, InAppID_Cash7 } );
    }


    void billingNotSupportedEvent( string error )
    {   
        Debug.Log( "InAppHandler: billingNotSupportedEvent: " + error );
    }


    void purchaseSucceededEvent( GooglePurchase purchase )
    {
        Debug.Log( "InAppHandler: purchaseSucceededEvent: " + purchase );
    }


    void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
    {
        Debug.Log( string.Format( "InAppHandler: queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
        Utils.logObject( purchases );
        Utils.logObject( skus );

        for (int i = 0; i < skus.Count; i++)
        {
            Constants.InApp_PriceList[skus[i].productId] = skus[i].price;
        }
        for (int i = 0; i < purchases.Count; i++)
        {
            GooglePurchase p = purchases[i];
            verifyReceiptForAndroid(p.originalJson, p.signature);
        }

        if (!areAdsDisabled)
        {
            AdStatusRecieved(false);
        }
    }

    public static void consumeAndroidTestPurchase()
    {
        GoogleIAB.consumeProduct("android.test.purchased");
        Debug.Log("InAppHandler: consumeAndroidTestPurchase code");
    }
    
    void queryInventoryFailedEvent( string error )
    {	
        Debug.Log( "InAppHandler: queryInventoryFailedEvent: " + error );
        if (!areAdsDisabled)
        {
            AdStatusRecieved(false);
        }
    }


    void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
    {
        Debug.Log( "InAppHandler: purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
        verifyReceiptForAndroid( purchaseData, signature );
    }


    public void verifyReceiptForAndroid( string purchaseData, string signature )
    {
        Debug.Log( "InAppHandler: verifyReceiptForAndroid. purchaseData: " + purchaseData + ", signature: " + signature );
        ServerCallHandler.VerifyInappPurchase(this, purchaseData, signature, (code, msg, sku) =>
        {
            switch (code)
            {
                case ServerConstants.ResponceStatusCodes.Success:
                    {
                        ServerCallHandler.PrintMessageInLog("Verification Success: " + msg);
                        Debug.Log("InAppHandler: Purchase successful with Product_id: " + sku);
                        updateDataOnInAppSuccess(sku);
                        break;
                    }
                default:
                    {
                        ServerCallHandler.PrintMessageInLog("InAppHandler: Verification Failed: " + msg);
                        Debug.Log("InAppHandler: Verification Failed: " + sku);
                        break;
                    }
            }
        });
    }

    void updateDataOnInAppSuccess(string purchase)
    {
        Debug.Log("InAppHandler: purchaseSucceededEvent: " + purchase);
        InAppCompleted();
        InAppCompleted = delegate { };
        if (purchase.Equals(InAppID_Coins1))
        {
            Debug.Log("InAppHandler: purchase : wise.energy");
            GoogleIAB.consumeProduct(InAppID_Coins1);
            EnergyManager.FillEnergy();
            Invoke("inappPurchased", 1f);
            CashPurchased(Coins1);
        }
        else if (purchase.Equals(InAppID_Coins2))
        {
            GoogleIAB.consumeProduct(InAppID_Coins2);
            PreferenceManager.incrementPlayerCash(Coins2);
            CashPurchased(Coins2);
        }
        else if (purchase.Equals(InAppID_Coins3))
        {
            GoogleIAB.consumeProduct(InAppID_Coins3);
            PreferenceManager.incrementPlayerCash(Coins3);
            CashPurchased(Coins3);
        }
        else if (purchase.Equals(InAppID_Coins4))
        {
            GoogleIAB.consumeProduct(InAppID_Coins4);
            PreferenceManager.incrementPlayerCash(Coins4);
            CashPurchased(Coins4);
        }
        else if (purchase.Equals(InAppID_Coins5))
        {
            GoogleIAB.consumeProduct(InAppID_Coins5);
            PreferenceManager.incrementPlayerCash(Coins5);
            CashPurchased(Coins5);
        }
        else if (purchase.Equals(InAppID_Coins6))
        {
            GoogleIAB.consumeProduct(InAppID_Coins6);
            PreferenceManager.incrementPlayerCash(Coins6);
            CashPurchased(Coins6);
        }
        else if (purchase.Equals(InAppID_Coins7))
        {
            GoogleIAB.consumeProduct(InAppID_Coins7);
            PreferenceManager.incrementPlayerCash(Coins7);
            CashPurchased(Coins7);
        }
        else if (purchase.Equals(InAppID_Cash1))
        {
            GoogleIAB.consumeProduct(InAppID_Cash1);
            PreferenceManager.incrementPlayerCoins(Cash1);
            CashPurchased(Cash1);
        }

        else if (purchase.Equals(InAppID_Cash2))
        {
            GoogleIAB.consumeProduct(InAppID_Cash2);
            PreferenceManager.incrementPlayerCoins(Cash2);
            CashPurchased(Cash2);
        }

        else if (purchase.Equals(InAppID_Cash3))
        {
            GoogleIAB.consumeProduct(InAppID_Cash3);
            PreferenceManager.incrementPlayerCoins(Cash3);
            CashPurchased(Cash3);
        }

        else if (purchase.Equals(InAppID_Cash4))
        {
            GoogleIAB.consumeProduct(InAppID_Cash4);
            PreferenceManager.incrementPlayerCoins(Cash4);
            CashPurchased(Cash4);
        }
        else if (purchase.Equals(InAppID_Cash5))
        {
            GoogleIAB.consumeProduct(InAppID_Cash5);
            PreferenceManager.incrementPlayerCoins(Cash5);
            CashPurchased(Cash5);
        }
        else if (purchase.Equals(InAppID_Cash6))
        {
            GoogleIAB.consumeProduct(InAppID_Cash6);
            PreferenceManager.incrementPlayerCoins(Cash6);
            CashPurchased(Cash6);
        }
        else if (purchase.Equals(InAppID_Cash7))
        {
            GoogleIAB.consumeProduct(InAppID_Cash7);
            PreferenceManager.incrementPlayerCoins(Cash7);
            CashPurchased(Cash7);
        }
    }
    void purchaseFailedEvent( string error, int errorcode)
    {	
        Debug.Log( "InAppHandler: purchaseFailedEvent: " + error );

        if (error.Contains("Item Already Owned"))
        {
            Debug.Log("InAppHandler: Item Already Owned, now querying");
            GoogleIAB.queryInventory(new string[] { InAppID_Coins1, InAppID_Coins2, InAppID_Coins3, InAppID_Coins4, InAppID_Coins5, InAppID_Coins6, InAppID_Coins7, InAppID_Cash1, InAppID_Cash2, InAppID_Cash3, InAppID_Cash4, InAppID_Cash5, InAppID_Cash6, InAppID_Cash7 });
        }
        else
        {
            InAppCanceled();
            InAppCanceled = delegate { };
        }
    }


    void consumePurchaseSucceededEvent( GooglePurchase purchase )
    {
        Debug.Log( "InAppHandler: consumePurchaseSucceededEvent: " + purchase );
    }


    void consumePurchaseFailedEvent( string error )
    {
        Debug.Log( "InAppHandler: consumePurchaseFailedEvent: " + error );
    }
    #endregion

    #region:InApp_Buy_Methods
    public static void Purchase_AdRemoval()
	{
		Debug.Log( "InAppHandler: Purchasing ad removal" );
	}

    public static void Purchase_Cash1()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash1);
    }

    public static void Purchase_Cash2()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash2);
    }

    public static void Purchase_Cash3()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash3);
    }

    public static void Purchase_Cash4()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash4);
    }

    public static void Purchase_Cash5()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash5);
    }

    public static void Purchase_Cash6()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash6);
    }

    public static void Purchase_Cash7()
    {
        GoogleIAB.purchaseProduct(InAppID_Cash7);
    }

    public static void Purchase_Coins1()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins1);
    }

    public static void Purchase_Coins2()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins2);
    }

    public static void Purchase_Coins3()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins3);
    }

    public static void Purchase_Coins4()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins4);
    }

    public static void Purchase_Coins5()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins5);
    }

    public static void Purchase_Coins6()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins6);
    }

    public static void Purchase_Coins7()
    {
        GoogleIAB.purchaseProduct(InAppID_Coins7);
    }

    #endregion

    #region:Restore_Purchase_InApp

    public static void RestorePurchases()
    {
        GoogleIAB.queryInventory(new string[] { InAppID_Coins1, InAppID_Coins2, InAppID_Coins3, InAppID_Coins4, InAppID_Coins5, InAppID_Coins6, InAppID_Coins7, InAppID_Cash1, InAppID_Cash2, InAppID_Cash3, InAppID_Cash4, InAppID_Cash5, InAppID_Cash6, InAppID_Cash7 });
    }

    #endregion

    #region:InUse_IOS

    private void purchaseSuccessfulEvent_iOS( string productID )
	{
        Debug.Log("*****purchaseSuccessfulEvent: " + productID);
        if (productID.Equals(InAppID_Coins1))
        {
            CashPurchased(Coins1);
        }
        else if (productID.Equals(InAppID_Coins2))
        {
            CashPurchased(Coins2);
        }
        else if (productID.Equals(InAppID_Coins3))
        {
            CashPurchased(Coins3);
        }
        else if (productID.Equals(InAppID_Coins4))
        {
            CashPurchased(Coins4);
        }

        else if (productID.Equals(InAppID_Cash1))
        {
            CashPurchased(Cash1);
        }

        else if (productID.Equals(InAppID_Cash2))
        {
            CashPurchased(Cash2);
        }

        else if (productID.Equals(InAppID_Cash3))
        {
            CashPurchased(Cash1);
        }

        else if (productID.Equals(InAppID_Cash4))
        {
            CashPurchased(Cash4);
        }
    }
    
	private void purchaseFailureEvent_iOS( string productID )
	{

        Debug.Log("IOS: ******Store purchase fail");
	}

    #endregion
}
