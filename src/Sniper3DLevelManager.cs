/*
 * Builds the level-selection panel for one episode and turns a level click into a started game.
 * GenerateLevelsPanelForEpisode marks each level of the chosen episode as locked or selected from
 * the saved escape level, rebuilds the buttons from a prefab and calls SetWindow on each. A window
 * click sets Constants.Selected_Level and calls OnLevelWindowClicked, which updates the selection,
 * copies level data into Constants and then starts play, shows the coming-soon panel or opens the
 * energy panel. EpisodeNum is the zero-based episode index these methods share, so the panel must
 * be generated before a click is handled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Sniper3DLevelManager : MonoBehaviour
{
    /// <summary>
    ///  Manages the MissionScreen data
    /// </summary>
    private MainMenuManager MenuScript;
    public AnimateTweenUsingPositionArray  IAPScreen;
	public GetMoreEnergyScript getMoreEnergy;
    public GameObject[] levelPositions;
    private int SelectedGunID, OtherGunID, CurrentLevel;
    public ChaptersInfo[] chapters;
    [Tooltip("Is Level Panel Grid or Scroll")]
    public bool isScrollablePanel;                    // Is Level Panel Grid or Scroll
    [Tooltip("Level Button Object to be created in LevelButtonContainer")]
    public GameObject LevelButtonPrefab;           // Level Button Object to be created in LevelButtonContainer
    [Tooltip("The Parent Container of LevelButtons")]
    public GameObject LevelButtonContainer;        // The Parent Container of LevelButtons
    [Tooltip("Level Info For All Episodes")]
    public Sniper3dEpisodeInfo _EpisodeInfo;  // Level Info For All Episodes
    private bool IsStart = false;
    private int TrainingLevelsPlayed;

    private int EpisodeNum = 1;

    #region MonoBehaviour Functions

    /// <summary>
    /// A coroutine that waits 0.2 s before reading MainMenuManager.Instance. If the manager has no
    /// LevelsEpisode panel, this object's tween component is registered as that panel.
    /// </summary>
    public IEnumerator Start(){
        yield return new WaitForSeconds(.2f) ;
        MenuScript = MainMenuManager.Instance;
        if(SingeltonBase<MainMenuManager>.Instance.LevelsEpisode == null){
            MenuScript.LevelsEpisode = this.GetComponent<AnimateTweenUsingPositionArray>();
        }
    }

    /// <summary>
    /// display Chapters for levels
    /// </summary>
	/// <returns>The chapters button.</returns>
    public int setChaptersButton()
    {
        // A chapter is unlocked when the saved escape level is above its levelsToUnlock. The
        // returned index is zero-based, with ten levels per chapter: level 15 gives (15 - 1) / 10
        // = 1, the second chapter, which gets selected.
        int playerLevel = PreferenceManager.getEscapeLevel();
        int chapterNum = (playerLevel - 1) / 10;
        for (int i = 0; i < chapters.Length; i++)
        {
            Button chapter = chapters[i].gameObject.GetComponent<Button>();
            if (playerLevel > chapters[i].levelsToUnlock)
            {
                if (chapter)
                {
                    chapter.interactable = true;
                    chapter.GetComponent<Image>().SetNativeSize();
                    if (i == chapterNum)
                    {
                        chapter.Select();
                    }
                }
            }
            else
            {
                if (chapter)
                {
                    chapter.interactable = false;
                    chapter.GetComponent<Image>().SetNativeSize();
                }
            }
        }
        return chapterNum;
    }
    /// <summary>
    /// Changes screen to chapter
    /// </summary>
    /// <param name="chapterNum">Chapter number</param>
    public void Selected_chepter(int chapterNum)
    {
        // Passes chapterNum through unchanged, so it expects a one-based episode number.
        SingeltonBase<MainMenuManager>.Instance.playClickSound();
        GenerateLevelsPanelForEpisode(chapterNum);
    }
    public void GenerateLevelsPanelForEpisode(int _episodeNum)
    {
        // Episode numbers below 1 are ignored. A number above the episode count throws
        // IndexOutOfRangeException at the array access.
        if (_episodeNum < 1)
        {
            return;
        }
        // Stored zero-based so it can index _EpisodeData directly.
        EpisodeNum = _episodeNum - 1;
        IsStart = true;
        CurrentLevel = PreferenceManager.getEscapeLevel();

        int currentLevel = PreferenceManager.getEscapeLevel();
        // Levels above the saved escape level are locked and the level equal to it is selected.
        // With 12 saved, levels up to 12 are open and level 12 is selected.
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if (currentLevel >= _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].LevelNumber)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = false;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsLocked = true;
            }
            if (_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].LevelNumber == currentLevel)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
            }
        }


        // Existing windows are detached and destroyed before new ones are created, and windows is
        // fetched again afterwards.
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();
        if (windows != null && windows.Length > 0)
        {
            foreach (Sniper3DLevelWindow window in windows)
            {
                window.transform.parent = null;
                GameObject.Destroy(window.gameObject);
            }
        }
        // Creates one button per level entry at the matching levelPositions entry, so
        // levelPositions needs at least as many entries as the episode has levels.
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            GameObject go = Instantiate(LevelButtonPrefab) as GameObject;
            go.transform.parent = LevelButtonContainer.transform;
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            go.transform.position =levelPositions[i].transform.position;
        }
        windows = null;
        windows = GetComponentsInChildren<Sniper3DLevelWindow>();

        int targetLevelID = 0;

        int windowIndex = 0;
        foreach (Sniper3DLevelWindow window in windows)
        {
            // windowIndex is the position in the level array; SetWindow adds LevelToUnlockEpisode
            // to it to get the window's level ID.
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], targetLevelID + windowIndex, EpisodeNum);
            windowIndex++;

        }

        if (Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
        }

        if (isScrollablePanel)
        {
            ScrollToCurrent();
        }
    }

    public void ScrollToCurrent()
    {
        ///<summary>
        /// automatically scrolls to the required mission
        /// </summary>
        if (CurrentLevel >= 3)
        {
            ContentWindow.localPosition = new Vector3(0, ContentWindow.localPosition.y, ContentWindow.localPosition.z);
            ContentWindow.localPosition += Vector3.left * ((((CurrentLevel - 3) % 27) * 250) + 300);

        }
    }
    public void AvoidLockedLevelShow()
    {
        ///<summary>
        ///Avoids showing locked
        ///</summary>
        if (CurrentLevel-1 > GetLatestLevel())
        {
            CurrentLevel = GetLatestLevel();
        }
        Constants.AppendIfContainsAndLog(ref Constants.EventFlowString2, ":Missions" + (CurrentLevel - 1), ":Play");
    }

    public int ReturnLevelForGA()
    {
        // Zero-based level for analytics.
        return CurrentLevel - 1;
    }
    private void Update()
    {
    }
    private void OnPlayButtonPressed()
    {
        // Stops the tutorial's start-button pulse tween if a tutorial object exists.
        GunBuyStoreTutorial tutorial = FindObjectOfType<GunBuyStoreTutorial>();
        if (tutorial)    // Stops the Tutorial StartButton pulse
        {
            LeanTween.cancel(tutorial.StartButtonEp1.gameObject);
        }
        Constants.Selected_Level = CurrentLevel;
        Constants.LevelType = Sniper3DLevelWindow.LevelType.Lvl.ToString();
        // The array index is CurrentLevel - 1 - LevelToUnlockEpisode; with an offset of 10 and
        // CurrentLevel 12, the index is 1.
        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 -_EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);
        Play();
    }
    private void Play()
    {
   
    }
    #endregion
    public void OnLevelWindowClicked()
    {
        /// <summary>
        /// called when LevelWindowClicked executing further code
        /// </summary>
        CurrentLevel = Constants.Selected_Level;
        // Marks only the clicked level as selected, then redraws every window so the highlight
        // moves.
        for (int i = 0; i < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; i++)
        {
            if (i == CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode)
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = true;
            }
            else
            {
                _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[i].IsSelected = false;
            }
        }
        int windowIndex = 0;
        // windows must still hold the windows from the last GenerateLevelsPanelForEpisode call.
        foreach (Sniper3DLevelWindow window in windows)
        {
            
            window.SetWindow(_EpisodeInfo._EpisodeData[EpisodeNum], 0 + windowIndex, EpisodeNum);
            windowIndex++;
        }

        LevelSelected(_EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[CurrentLevel - 1 - _EpisodeInfo._EpisodeData[EpisodeNum].LevelToUnlockEpisode]);
		// Levels 26 and above show the coming-soon panel and never start. Otherwise the game
		// starts if there is enough energy, or the energy panel opens.
		if (Constants.Selected_Level >= 26)
		{
            SingeltonBase<MainMenuManager>.Instance.ComingSoon.InAnimation();
		}
		else if (EnergyManager.HasEnoughEnergyToPlay())
		{
            playLevel();
		}
		else
		{
            MainMenuManager.Instance.OnEnergyPressed();
		}
    }
    /// <summary>
    /// Starts the Game
    /// </summary>
    private void playLevel()
    {
        // Spends energy first, then hides the menu panels and loads LoadingScene with escape mode
        // and the escape scene as the target.
        EnergyManager.UseEnergy();
        MainMenuManager.Instance.LevelsEpisode.OutAnimation();
        MainMenuManager.Instance.TopBar.gameObject.GetComponent<TopBarScript>().setEnergyBar();
        MainMenuManager.Instance.TopBar.OutAnimation();
        MainMenuManager.Instance.LevelScreenBottomBar.OutAnimation();
        MainMenuManager.Instance.BackButton.OutAnimation();
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
        SwitchScreenScript.Target = "IslandSurvivalEscape";
        Application.LoadLevel("LoadingScene");
    }

    public void LevelSelected(Sniper3DLevelData data)
    {
        /// <summary>
        /// Data is selected When Mission is selected
        /// </summary>
        Constants.MissionTitle = data.Title;
        Constants.Objective = data.Objective;
        Constants.Target = data.Target;
        Constants.Intel = data.Intel;
        Constants.WinMessage = data.WinCaseMessage;
        Constants.FailMessage = data.FailCaseMessage;
        Constants.CashReward =  data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;

        Constants.Selected_Level = CurrentLevel;
        Constants.CurrentLevelRequiresSniper = true;

    }
    public void LevelSelected(int index)
    {
        // index is a direct index into the current episode's level array, with no offset.
        Sniper3DLevelData data = _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData[index];
        Constants.CashReward = data.CashCost;
        Constants.Level_Message = data.Message1;
        Constants.Level_XP = data.MinimumXP;

        Constants.Selected_Level = CurrentLevel;
        Constants.CurrentLevelRequiresSniper = true;
    }

    public void SetLatestLevel()
    {
        CurrentLevel = GetLatestLevel();
    }
    public int GetLatestLevel()
    {
        ///<summary>
        ///Helper function gets the Latest Level
        ///</summary>
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
        {
            return 1;
        }
        int iLatestCompletedLevel = PreferenceManager.getLatestLevel();

        int iResultLevel = 0;
        // find the level available
        for (int iLevelIndex = 0; iLevelIndex < _EpisodeInfo._EpisodeData[EpisodeNum]._LevelData.Length; iLevelIndex++)
        {
            if (iLatestCompletedLevel >= iLevelIndex)
            {
                iResultLevel = iLevelIndex + 1;
            }
        }
        return iResultLevel;
    }
    private void DisableTutorial()
    {
        // Hides the window with LevelID 0 and shifts the content one unit left.
        foreach (Sniper3DLevelWindow window in windows)
        {
            if (window.LevelID == 0)
            {
                window.gameObject.SetActive(false);
                ContentWindow.localPosition += Vector3.left;
                break;
            }
        }
    }
    /// <summary>
    /// Windows under this object, filled by GenerateLevelsPanelForEpisode and read by the click and
    /// tutorial handlers.
    /// </summary>
    private  Sniper3DLevelWindow[] windows; 
    public Transform ContentWindow;
}
