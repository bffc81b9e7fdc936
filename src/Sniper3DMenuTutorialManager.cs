/*
 * Runs the main-menu tutorial. Start calls ForcePlayButton only while the menu tutorial flag is
 * unset; that step shows the play hint, pulses the level button and logs an analytics event.
 * ForceLevelStart moves the pulse to the start button. ForceWeaponSwipe shows the swipe hint after
 * two seconds and saves the store tutorial flag.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DMenuTutorialManager : MonoBehaviour {
	public Transform PlayButton, LevelStart, GunShop, WeaponSwipe, WeaponBuy, WeaponSelect;
	public Transform LevelButton, StartButton;
	// Use this for initialization
	void Start () {
		if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial()) {
			ForcePlayButton();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ForcePlayButton() {
		DisableAll();
		PlayButton.gameObject.SetActive(true);
		LeanTween.scale (LevelButton.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();
        Constants.EventTutorialString="Welcome";
        Constants.LogGAEvent(Constants.EventTutorialString);

        
	}
	
	public void ForceLevelStart() {
		DisableAll();
		LevelStart.gameObject.SetActive(true);
		// Cancelling stops the loop mid-pulse, so the scale is reset to 1 before the start
		// button's pulse begins.
		LeanTween.cancel(LevelButton.gameObject);
		LevelButton.localScale = Vector3.one;
		LeanTween.scale (StartButton.gameObject, Vector2.one * 1.3f, 0.5f).setLoopPingPong();
	}
	
	public void ForceWeaponSwipe() {
		// Started by name, so StopCoroutine with the same string can stop it; renaming the method
		// breaks this call.
		StartCoroutine("PlayDelayedAnimation");
	}
	
	IEnumerator PlayDelayedAnimation() {
		yield return new WaitForSeconds(2);
		WeaponSwipe.gameObject.SetActive(true);
		// This saves the store tutorial flag, not the menu tutorial flag.
		Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorial(true);
	}
	
	public void DisableAll() {
		PlayButton.gameObject.SetActive(false);
		LevelStart.gameObject.SetActive(false);
		GunShop.gameObject.SetActive(false);
		WeaponSwipe.gameObject.SetActive(false);
		WeaponBuy.gameObject.SetActive(false);
		WeaponSelect.gameObject.SetActive(false);
	}


}
