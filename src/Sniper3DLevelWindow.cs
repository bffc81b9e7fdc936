/*
 * One level button in the level panel. SetWindow fills its labels from a level entry and sets the
 * button's interactable and selected state from that entry's lock and selection flags. A click
 * stores the level in Constants and, for the Lvl type, hands off to the scene's
 * Sniper3DLevelManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Sniper3DLevelWindow : MonoBehaviour
{
    public LevelType selectedLevelType;
    public Text CashReward, EnergyRequired, LevelMessage, LevelTitle;
    public int LevelID;
    public bool IsActive, IsSelected;
    public Button _LevelButton;
    private void Start()
    {
    }

    private void Update()
    {
    }
    public void SetWindow(Sniper3DLevelInfo levelInfo, int _LevelID, int episodeNum)
	{
		// LevelID is the episode offset plus the array index, so an offset of 10 and index 1 give
		// 11. Text labels are optional and skipped when unassigned, but _LevelButton must be set.
		LevelID = levelInfo.LevelToUnlockEpisode + _LevelID;
		if (CashReward)
        {
            CashReward.text = levelInfo._LevelData[_LevelID].CashCost.ToString();
        }
        if (EnergyRequired)
        {
            EnergyRequired.text = levelInfo._LevelData[_LevelID].EnergyCost.ToString();
        }
        if (LevelMessage)
        {
            LevelMessage.text = levelInfo._LevelData[_LevelID].Message1;
        }
        if (LevelTitle)
        {
            LevelTitle.text = levelInfo._LevelData[_LevelID].Title;
        }
        if (levelInfo._LevelData[_LevelID].IsLocked)
        {
            _LevelButton.interactable = false;
            _LevelButton.GetComponent<Image>().SetNativeSize();
            IsActive = false;
            IsSelected = false;
        }
        else
        {
            if (!levelInfo._LevelData[_LevelID].IsSelected)
            {
                _LevelButton.interactable = true;
                _LevelButton.GetComponent<Image>().SetNativeSize();
            }
            else
            {
                // The selected level's button also gets UI focus.
                _LevelButton.Select();
                _LevelButton.interactable = true;
                _LevelButton.GetComponent<Image>().SetNativeSize();
            }
            IsActive = true;
            IsSelected = levelInfo._LevelData[_LevelID].IsSelected;
        }
    }
    public void OnLevelWindowClicked()
    {
        _LevelButton.GetComponent<Image>().SetNativeSize();
        if (SoundManager.GetInstance())
        {
            SoundManager.GetInstance().Play(SoundManager.Sound.ButtonPress);
        }
        // Converts to a one-based level number: LevelID 11 becomes Selected_Level 12.
        Constants.Selected_Level = LevelID + 1;
        Constants.LevelType = selectedLevelType.ToString();
        // Only Lvl windows continue to the manager; other types only store the level and type in
        // Constants.
        if (selectedLevelType.ToString() == "Lvl")
        {
            Constants.LevelType = "Lvl";
            Sniper3DLevelManager _levelManager = FindObjectOfType<Sniper3DLevelManager>();
            _levelManager.OnLevelWindowClicked();
            SingeltonBase<MainMenuManager>.Instance.playClickSound();
        }
    }
    public enum LevelType
    {
        Lvl,
        TrainingLevel,
        Survival
    }
}
