/*
 * Shows the level-up popup. After a half-second wait, Start hands this object's tween and the
 * coming-soon tween to the main menu manager. If the shared level-up flag is set, it clears the
 * flag and shows the popup for the stored XP level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.Advertisements;
using UnityEngine;

public class LevelUpScript : MonoBehaviour
{
    public AudioSource levelUpSound;
    private MainMenuManager _menu;
    public Text _LevelNo;
    public Text levelUpReward;
    public GameObject ComingSoon;


    public LevelUpScript()
    {
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        _menu = MainMenuManager.Instance;
        _menu.LevelUp = GetComponent<AnimateTweenUsingPositionArray>();
        _menu.ComingSoon = ComingSoon.GetComponent<AnimateTweenUsingPositionArray>();
                if (Constants.ShouldShowLevelUp)
                {
                    // The flag is cleared before showing, so the popup appears once each time the
                    // flag is set.
                    Constants.ShouldShowLevelUp = false;
                    ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
                }
        }

    void Update()
    {
    }

    public void ShowLevelUpScreen(int level)
    {
        _LevelNo.text = level.ToString();
        levelUpReward.text = "1";
        MainMenuManager.Instance.OnLevelUpScreen();

        // The one coin added matches the "1" written into levelUpReward.
        Constants.incrementPlayerCoins(1);

        if (TopBarScript.Instance != null)
        {
            TopBarScript.Instance.UpdateLevelUpInTopBar();
            TopBarScript.Instance.UpdatePlayerCoinsInTopBar();
        }

		// The rate prompt appears only for players who have not rated yet and are on level 3 or
		// higher.
		if (!PreferenceManager.HasRatedUs && Constants.Selected_Level >= 3)
		{
			MainMenuManager.Instance.onRateUs();
		}
    }

    public void OnProceed()
    {
        MainMenuManager.Instance.playClickSound();
        // _menu is assigned only at the end of Start's half-second wait.
        _menu.OnBackButtonPressed();
    }

    public void ComingSoonClicked()
    {
        MainMenuManager.Instance.playClickSound();
        MainMenuManager.Instance.ComingSoon.OutAnimation();
    }
}
