/*
 * Registers this object's tween as the main menu manager's level screen bottom bar, keeping any
 * one already set, and passes store button presses to that manager.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

using UnityEngine.UI;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.Advertisements;


public class LevelScreenBottomBarScript : MonoBehaviour {

    public LevelScreenBottomBarScript()
    {
    }

    void Start()
    {
        if (MainMenuManager.Instance.LevelScreenBottomBar == null)
        {
            MainMenuManager.Instance.LevelScreenBottomBar = GetComponent<AnimateTweenUsingPositionArray>();
        }
    }


    void Update()
    {
    }

    public void OnStoreButton()
    {
        MainMenuManager.Instance.OnStoreButtonPressed();
    }
}
