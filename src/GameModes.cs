/*
 * Builds the episode list on the menu's scroll content and opens the chosen episode. Start waits
 * 0.2 s, registers this object's tween component with MainMenuManager, then calls Initializer.
 * Initializer reads the episode count from the level manager's episode data, spawns one panel per
 * episode with its button wired to OnEpisode, and unlocks panels against the saved level.
 * OnEpisode relies on both _LevelScreenManager and menuScript having been set by then.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class GameModes : MonoBehaviour {
	public int Modes;
	MainMenuManager menuScript;
	public Object EpisodePanelPrefab;
    public GameObject ContentPanel;
	public int panelSizeForContent = 320;
	public int numOfEpisodes = 1;
	Sniper3DLevelManager _LevelScreenManager;
	// Use this for initialization
	IEnumerator Start () {
		
        yield return new WaitForSeconds(0.2f);
		menuScript = MainMenuManager.Instance;
		menuScript.LevelModes = GetComponent<AnimateTweenUsingPositionArray>();
        Initializer();
	}
	
	public void Initializer()
	{
		_LevelScreenManager = FindObjectOfType<Sniper3DLevelManager>();
		numOfEpisodes = _LevelScreenManager._EpisodeInfo._EpisodeData.Length;
		for(int i=1;i<=numOfEpisodes;i++)
		{
			// Each pass adds 320 to the content width and keeps its height, so three episodes
			// widen a content of width W to W + 960.
			ContentPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(ContentPanel.GetComponent<RectTransform>().rect.width + 320, ContentPanel.GetComponent<RectTransform>().rect.height); 
			
			GameObject Episode = (GameObject)Instantiate(EpisodePanelPrefab, Vector3.one, Quaternion.identity);
			
			Episode.transform.parent = ContentPanel.transform;
			
			Episode.GetComponent<RectTransform>().localScale = Vector3.one;
            
            // A fresh copy per pass gives each listener its own number; capturing the shared loop
            // variable i would make every button report numOfEpisodes + 1.
            int y = i;
            
            Episode.GetComponentInChildren<Button>().onClick.AddListener(() => {OnEpisode(y);  
                                                                                    
            });
            
			
			Episode.GetComponent<EpisodePanelData>().initialize(y);	
		}
		int lvl = PreferenceManager.getLatestLevel();
		EpisodePanelData[] list = GetComponentsInChildren<EpisodePanelData>();
		for(int i=0;i<list.Length;i++)
		{
			// Panel list[i] is checked against _EpisodeData[i]; unlocking needs a strictly lower
			// unlock level, so with a latest level of 5 an episode needing 5 stays locked.
			if(_LevelScreenManager._EpisodeInfo._EpisodeData[i].LevelToUnlockEpisode < lvl) 
				//levelstartsfrom0index i=0 (but the button is i==1)
				list[i].UnlockEpisode();
		}
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void OnTraining()
	{
	}
	
	public void OnCampaign()
	{
	}
	
	public void OnSurvival()
	{
	}
	
	public void OnEpisode1()
	{
	}
	public void OnEpisode()
	{
	}
    
	public void OnEpisode(int EpNum)
	{
		// The chapter number from the level manager, plus one, picks the level panel that is built
		// before the menu is told which episode was chosen.
		int chapterNum = _LevelScreenManager.setChaptersButton();
		_LevelScreenManager.GenerateLevelsPanelForEpisode(chapterNum+1);
		menuScript.OnEpisode(EpNum);
	}
}
