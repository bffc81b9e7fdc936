/*
 * Places the player at a mission-specific start point and gives control back after a level ends.
 * setStartingPosition must run before startMovement or onContinuePressed, because both read the
 * start point it stores in currentStartPos. OnLevelComplete freezes the player and opens the HUD's
 * completion panel, and the continue event from LevelCompleteFailScript turns control back on.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour {

    public PlayerScript player;
    public HudScript_old hud;
    public Transform[] SADstartingPos;
    public Transform[] PABstartingPos;

    public EnemySpawnManager levelSpawnManager;
    int posNumber;

    public LevelData lvlData;

    Transform currentStartPos;

    /// <summary>
    /// In LMC test mode the inspector's lvlData becomes LMC.currentLevelData, so the level can run
    /// without going through level selection.
    /// </summary>
    void OnEnable()
    {
        if(LMC.isTestMode)
        {
            LMC.currentLevelData = lvlData;
        }
        LevelCompleteFailScript.OnContinuePressed += onContinuePressed;       
    }

    void OnDisable()
    {
        LevelCompleteFailScript.OnContinuePressed -= onContinuePressed;
    }

	// Use this for initialization
	void Start ()
    {
        
	}
	
    public void setStartingPosition()
    {
        // The mission type comes from LMC.currentLevelData but the index comes from lvlData. Any
        // other mission type leaves the player and currentStartPos unchanged.
        switch(LMC.currentLevelData.missionType)
        {
            case LevelData.MissionType.StandAndDeliver :
                posNumber = lvlData.SADLevelPosition;
                currentStartPos = SADstartingPos[posNumber];
                player.transform.position = currentStartPos.transform.position;
                player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
                break;           

            case LevelData.MissionType.PointAtoB:
                posNumber = lvlData.PABLevelPosition;
                currentStartPos = PABstartingPos[posNumber];
                player.transform.position = currentStartPos.transform.position;
                player.transform.eulerAngles = currentStartPos.transform.eulerAngles;
                break;
        }
    }

    public void startMovement()
    {        
        player.directStart(currentStartPos.transform.position);
    }

    // Update is called once per frame
    void Update () 
    {
	
	}

    public void OnLevelComplete()
    {
        player.hideGuns();
        PreferenceManager.setLevelNumber(Constants.Selected_Level);
        player.controlScript.enabled = false;
        hud.lvlComplete(false); 
    }

    public void onContinuePressed()
    {
        Constants.reset();      
        currentStartPos.gameObject.SetActive(false);
        player.controlScript.enabled = true;
    }

}
