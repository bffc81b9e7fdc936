/*
 * Runs the energy refill dialog. Start keeps the label's original text and registers this tween
 * with MainMenuManager if none is set. UpdateEnergyStats refreshes the minutes and the refill
 * button. OnCancel re-shows the level-select bars or the main menu bar, depending on whether play
 * was pressed. OnEnergyRefillPressed opens the purchase offer while energy is below full,
 * otherwise it closes like OnCancel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetMoreEnergyScript : MonoBehaviour {
    public AudioSource energyRefillSound;
	public IAPScreenManager inapp;
	public Text energyTime;
	public Text energyFillText;
	public GameObject energyFillButton;
	public bool canRefill = false;
	string energyFillMessage;
	
	// Use this for initialization
	void Start () {
		energyFillMessage = energyFillText.text;
		if (MainMenuManager.Instance.Energy == null) {
			MainMenuManager.Instance.Energy = GetComponent<AnimateTweenUsingPositionArray>();
		}
	}
	
	public void UpdateEnergyStats() {
		// Truncates to whole minutes, then adds one: 90 s gives 2, and 120 s gives 3.
		int remainingTimeInMinutes = (int)(EnergyManager.RemainingSeconds / 60) + 1;
		
		energyTime.text = remainingTimeInMinutes.ToString();
		// Restoring the saved message undoes any "full" text left by an earlier call.
		energyFillText.text = energyFillMessage;
		
		// The button hides at 10 or above, but the full-energy text replaces the message only at
		// exactly 10.
		energyFillButton.SetActive(EnergyManager.EnergyValue < 10);
		
		if (EnergyManager.EnergyValue == 10) {
			energyFillText.text = "YOUR ENERGY IS CURRENTLY FULL";
			energyTime.text = " ";
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnCancel() {
		if (MainMenuManager.Instance.isPlayButtonPressed) {
			MainMenuManager.Instance.BackButton.InAnimation();
            MainMenuManager.Instance.LevelsEpisode.InAnimation();
            MainMenuManager.Instance.LevelScreenBottomBar.InAnimation();
		}
		else {
			MainMenuManager.Instance.MainMenuBottomBar.InAnimation();
		}
		MainMenuManager.Instance.TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
		MainMenuManager.Instance.TopBar.InAnimation();
		MainMenuManager.Instance.OnBackButtonPressed();
		MainMenuManager.Instance.playClickSound();
	}
	
	public void OnEnergyRefillPressed() {
        if (EnergyManager.EnergyPercentage < 1) {
            inapp.Offer1Selected();
            MainMenuManager.Instance.playClickSound();
        }
        else {
            OnCancel();
        }
	}
}
