/*
 * Shows the player's energy, cash, coins and XP level in the menu's top bar. Energy updates arrive
 * through EnergyManager.onEnergyUpdate while the bar is enabled, and a once-a-second poll
 * refreshes energy after an in-app purchase. Cash, coins and XP are refreshed at Start and
 * whenever their update methods are called. Start also publishes this instance through the static
 * Instance and registers it as the main menu's TopBar if none is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TopBarScript : MonoBehaviour
{
    public static TopBarScript Instance;  //TopBarScript Instance
    public Image _EnergyBar;
    public Image _LevelupBar;
    public Text _LevelupValue;
    public Text _PlayerCash;
    public Text _PlayerCoins;
    public AudioSource energyConsumedSound;
    private bool isEnableEnergyCheck = false;

    /// <summary>
    /// Subscribing in OnEnable and unsubscribing in OnDisable stops a disabled or destroyed bar
    /// from receiving energy events.
    /// </summary>
    private void OnEnable()
    {
        EnergyManager.onEnergyUpdate += SetEnergyInTopBar;
    }
    private void OnDisable()
    {
        EnergyManager.onEnergyUpdate -= SetEnergyInTopBar;
    }

    private void Start()
    {
        Instance = this;
        if (MainMenuManager.Instance.TopBar == null)
        {
            MainMenuManager.Instance.TopBar = GetComponent<AnimateTweenUsingPositionArray>();
        }
        UpdatePlayerCashInTopBar();
        UpdatePlayerCoinsInTopBar();
        UpdateLevelUpInTopBar();
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);
        if(!isEnableEnergyCheck){
            StartCoroutine(energyCheck());
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Clears Constants.isInappPurchased after refreshing, so each purchase causes one refresh
    /// within about a second.
    /// </summary>
    IEnumerator energyCheck(){  //Check for energy periodically
        isEnableEnergyCheck = true;
        yield return new WaitForSeconds(1);

        while(true){
            if(Constants.isInappPurchased){
                Constants.isInappPurchased = false;
                SetEnergyInTopBar(EnergyManager.EnergyPercentage);
            }
            yield return new WaitForSeconds(1);
        }

    }
    public void UpdatePlayerCoinsInTopBar()
    {
        /// <summary>
        /// Updates Coin value of Player
        /// </summary>
        _PlayerCoins.text = string.Empty + Constants.getPlayerCoins();
    }
    public void UpdatePlayerCashInTopBar()
    {
        /// <summary>
        /// Updates cash value of player
        /// </summary>
        _PlayerCash.text = string.Empty + Constants.getPlayerCash();
    }
    public void UpdateLevelUpInTopBar()
    {
        /// <summary>
        /// Updates  Player value
        /// </summary>
        int currentPlayerXP = 1;
        int nextLevelXP = 1;
        
        // getXP_LEVEL returns the level and fills both XP values through ref.
        _LevelupValue.text =  PreferenceManager.getXP_LEVEL(ref currentPlayerXP,ref nextLevelXP).ToString();

        // Casting to float avoids integer division: 30 of 120 XP fills 0.25 of the bar.
        float currentXP = currentPlayerXP;
        float nextXP = nextLevelXP;
        _LevelupBar.fillAmount = currentXP/nextXP;  
    }
    public void ReduceEnergyInTopBar()
    {
        // Spends energy, plays the consumed sound and sets the bar directly from the new
        // percentage.
        EnergyManager.UseEnergy();
        Methods.playSound(energyConsumedSound);
        _EnergyBar.fillAmount = EnergyManager.EnergyPercentage;
    }

    public void setEnergyBar(){
        SetEnergyInTopBar(EnergyManager.EnergyPercentage);
    }
    public void SetEnergyInTopBar(float EnergyValue)
    {
        _EnergyBar.fillAmount = EnergyValue;
    }
    public void OnEnergyPressed()
    {
        SingeltonBase<MainMenuManager>.Instance.OnEnergyPressed();
    }
    public void OnAddCoinsButtonPressed()
    {
        SingeltonBase<MainMenuManager>.Instance.OnAdCoinsPressed();
    }
}
