/*
 * Runs the HUD and level flow for a gameplay scene. It shows the mission screen first, then starts
 * enemy spawning and the countdown timers once the player continues. It sends the pause, resume,
 * menu, next, retry and revive buttons on to pausing, resuming, the loading scene or a scene
 * reload. State is shared with other scripts through static fields on Constants (selected level,
 * mode, pause and game-over flags) and saved values in PreferenceManager. A loss arrives from
 * PlayerScript.OnGameOver, from health reaching zero in onPlayerHit or from the timer running out.
 * A win arrives through lvlComplete, which saves stars, cash and progress before the completion
 * screen appears. Many steps are chained through Invoke and StartCoroutine with method-name
 * strings, so renaming those methods breaks the chain without a compile error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Greentube.Energy;

public class HudScript_old : MonoBehaviour {


	public static event Action OnRefillBtnPressed;
	/// <summary>
	/// Set by setLevelOver from both the fail and the completion sequence; nothing in this class
	/// sets it back to false.
	/// </summary>
	private bool levelOver = false;
	public bool Is_Escapelevel = false;
	public GameObject pauseBtn ;
	public SkinnedMeshRenderer person_cap_mesh;
	public SkinnedMeshRenderer person_body_mesh;

	bool reviveloadflag = false;
	public void setLevelOver(){
		levelOver = true;
	}

	public bool getLevelOver(){
		return levelOver;
	}

    
	/// <summary>
	/// Becomes true only when the mission screen is dismissed, in onMissionContinuePressed or
	/// MissionStart. OnPausePressed ignores presses before then, and GameResumeCoroutine only
	/// brings the HUD back when it is true.
	/// </summary>
	public bool missionStarted = false;
	public GameObject PropPositions;
	public GameObject CriticalShot;
    public AudioSource FollowMe;
    public GameObject cameraEffect;
    public GameObject cameraEffect2;
    
	public TextMesh timerText ;
	public AudioSource playerWin;
	public AudioSource playerLoose;
	public AudioSource BGMusic;
	public GameObject KickButton;
    public GameObject SuperMove;
	public GameObject timepanel ;
	public GameObject player;
	public TextMesh txtCash ;
	public TextMesh txtCoin ;
	public TextMesh txtLvl;
	public TextMesh txtEnemyCount ;
	public TextMesh txtEscapeCount ;
   
	public TextMesh missionDetail;
	public TextMesh missionDetail1;
    public GameObject HealthBar;
	public GameObject PowerBar ;
    public GameObject levelFailComplete;

	public GameObject hudItems;

	public GameObject gameItems ;

	private float currentPower = 0;
	public AudioSource plusBtnSound ;

	public StickManSpawnManager spawnManager;

	/// <summary>
	/// Cash picked up during this run only; lvlComplete adds level bonuses to it and then adds the
	/// total to the saved player cash.
	/// </summary>
	private int collectedCash = 0;

	public AnimateTweenUsingPositionArray RateUs;
	public AnimateTweenUsingPositionArray LevelUp;
	public AnimateTweenUsingPositionArray MissionScreen;
	public AnimateTweenUsingPositionArray EquipPanel;
	public AnimateTweenUsingPositionArray pausePanel_;
	public TextMesh levelUpScreenVal;
	public AudioSource levelUpSound;
	public bool GameCompleteEarned = false;
	public GameObject fistbutton;
    public GameObject GunBuuton;
    public string zoneId;
    public GameObject[] showEnemyLevels;
    public GameObject cam;
    public GameObject camTarget;
    public GameObject camReset;
    static Action aho;
    public GameObject fireButtons;


    /// <summary>
    /// Length of the countdown in seconds. startTimer copies it into TimeToComplete_Timer, and
    /// TimerProgress derives rate from it.
    /// </summary>
    public int timeToComplete = 60;
    /// <summary>
    /// Remaining whole seconds, shared by startTimer, onTimePicked (which adds to it) and
    /// OnRevivePressed (which sets it to 300).
    /// </summary>
    private int TimeToComplete_Timer;
    /// <summary>
    /// Share of the timer bar drained per second of scaled time. With timeToComplete = 60 it is
    /// 1/60 ≈ 0.0167, so the bar runs from 1 to 0 in 60 seconds.
    /// </summary>
    private float rate;
    private float i_timerBar;
	void Awake()
	{
	}

	public int getCurrentLevel(){
		return Constants.Selected_Level;
	}

	/// <summary>
	/// The Constants flags are static and outlive scene loads, so they are reset here each time the
	/// HUD becomes active. The game-over subscription is paired with the removal in OnDisable, so
	/// the static event does not keep calling a disabled instance.
	/// </summary>
	void OnEnable()
	{
        Constants.IsGamePause = false;
		Constants.isLevelComplete = false;
		if (Constants.Selected_Level == 4)
        {
			UnlockLevel4doors();
        }

		if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
			timepanel.SetActive (false);
		if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
		{
		}

        if (PreferenceManager.getSuperMovetutorial() == 1)
        {
            SuperMove.SetActive(true);
        }

        PlayerScript.OnGameOver += gameOver;
        AdManager.LoadMopub();
        Constants.cashcollected = 0;
        Constants.lastSurvKilled = 0;
        // The timer only calls gameOver when this is still true at expiry.
        // showLvlCompleteAfterDelay sets it to false, so a timer that runs out after a win does
        // not also fail the level.
        Constants.isGameOver = true;
    }

    /// <summary>
    /// Clearing every Rigidbody constraint lets physics push the Level4Door objects open. Each
    /// tagged object must carry a Rigidbody, or GetComponent returns null and the assignment
    /// throws.
    /// </summary>
    void UnlockLevel4doors()
    {
        GameObject[] grd = GameObject.FindGameObjectsWithTag("Level4Door");

        foreach (GameObject g in grd)
        {
            g.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
    }

    void OnDisable()
	{
        PlayerScript.OnGameOver -= gameOver;
    }

	/// <summary>
	/// The HUD stays hidden while the mission briefing panel slides in; it comes back in
	/// onMissionContinuePressed or MissionStart.
	/// </summary>
	void Start()
	{
        UpdateCash();
        hudItems.SetActive(false);
		MissionScreen.MoveToPostion(0, false ,0);
        Constants.isContinuePressed = false;
    }
    /// <summary>
    /// Each time the running total lands exactly on a multiple of 10, the gun fire rate drops by
    /// 0.1, as long as it is still above 0.2. Picks of 5 reach 10 and 20 and lower it twice. Picks
    /// of 3 go 3, 6, 9, 12 and skip 10, so nothing changes until the total reaches 30.
    /// </summary>
    public void onCashPicked(int val)
    {
        collectedCash += val;
        Constants.cashcollected += val;

        if (Constants.cashcollected % 10 == 0 && Constants.gunFireRate > 0.2)
        {
            Constants.gunFireRate = Constants.gunFireRate - 0.1f;
        }
        UpdateCash();
    }

    /// <summary>
    /// The player is looked up by tag on every pickup. Health is only raised when it is non-zero
    /// and below TotalHealth, so a pickup cannot bring a dead player back.
    /// </summary>
    public void onHealthPicked(int val)
    {
        var tankHealth = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
        if (tankHealth != null)
        {
            if (tankHealth.health != 0 && tankHealth.health < tankHealth.TotalHealth)
                tankHealth.health += val;
            updateHealthBar(tankHealth.health / tankHealth.TotalHealth);
        }
    }

	/// <summary>
	/// Adds seconds to the live countdown and recomputes rate from the new remaining time. For
	/// example, 20 seconds left plus 10 gives 30, so rate becomes 1/30. TimerProgress only sets
	/// rate when it starts, so this value stays in force afterwards.
	/// </summary>
	public void onTimePicked(int val)
	{

		TimeToComplete_Timer += val;
		rate = 1f / (TimeToComplete_Timer * 1f);

	}

	/// <summary>
	/// Called with raw health values and passes on their ratio. At zero or below it runs gameOver;
	/// in survival mode it also stores the kill count as the last score and raises the saved
	/// maximum if that score beats it.
	/// </summary>
	public void onPlayerHit(float health, float MaxHealth)
	{
		updateHealthBar(health / MaxHealth);
		if (health <= 0)
		{
			gameOver();

			if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL) {
				PreferenceManager.setSurvLast (Constants.lastSurvKilled);
				if (PreferenceManager.getSurvLast() > PreferenceManager.getSurvivalMax())
					PreferenceManager.setSurvivalMax (PreferenceManager.getSurvLast());
			}

		}
	}
    /// <summary>
    /// Shows mm:ss and then counts down one per second. Because the loop runs while the value is
    /// &gt;= 0, a 60-second timer shows 01:00 through 00:00, which is 61 ticks. For example, 75
    /// displays as "01:15". WaitForSeconds follows Time.timeScale, so ticks slow down while the
    /// game runs at 0.2.
    /// </summary>
    IEnumerator startTimer()
    {
		TimeToComplete_Timer = timeToComplete;

        while (TimeToComplete_Timer >=0)
        {
            int mins = TimeToComplete_Timer /60;
            int secs = TimeToComplete_Timer % 60;
            timerText.text =  mins.ToString("00") + ":" + secs.ToString("00");
            TimeToComplete_Timer--;
            yield return new WaitForSeconds(1f);
        }
         
        if (Constants.isGameOver == true)
            gameOver();
    }

    /// <summary>
    /// Drains i_timerBar once per frame by deltaTime × rate until it reaches or just passes zero.
    /// It is started by name so OnRevivePressed can stop it and start it again.
    /// </summary>
    IEnumerator TimerProgress()
    {
        rate = 1f / (timeToComplete * 1f);
        i_timerBar = 1f;
        while (i_timerBar > 0)
        {
            i_timerBar -= Time.deltaTime * rate;
            yield return 0;
        }
    }
    public void updateHUD()
	{
	}
    /// <summary>
    /// Sets the pause flag, hides the HUD and slides the pause panel in at once. Methods.pauseGame
    /// itself is applied 0.9 seconds later by the coroutine.
    /// </summary>
    public void OnPausePressed()
    {
        if (missionStarted == true)
        {  
            Constants.IsGamePause = true;
            hudItems.SetActive(false);
			pausePanel_.MoveToPostion (0);
			StartCoroutine(GamePauseCoroutine());
        }
    }

	IEnumerator GamePauseCoroutine(){
		yield return new WaitForSeconds (0.9f);
		Methods.pauseGame();
	}
	/// <summary>
	/// The HUD comes back 0.9 seconds after resume, and only if the mission has already started, so
	/// resuming during the briefing does not show it.
	/// </summary>
	IEnumerator GameResumeCoroutine(){
		yield return new WaitForSeconds (0.9f);
		if (missionStarted == true) {
			hudItems.SetActive (true);
		}
	}
    /// <summary>
    /// The game resumes at once, while the HUD waits for GameResumeCoroutine. pausePanel_ is
    /// null-checked here, unlike in OnPausePressed.
    /// </summary>
    public void OnResumePressed()
    {
        Constants.IsGamePause = false;
        if (pausePanel_ != null) {
        
			pausePanel_.MoveToPostion (1);
		}
		StartCoroutine(GameResumeCoroutine());
		Methods.resumeGame();
        fireButtons.SetActive(true);
    }

    /// <summary>
    /// Ignored while LevelWinFail_old reports an ad on screen. The time scale goes back to 1
    /// because the fail and completion sequences may leave it at 0.2. The mode is forced to ESCAPE
    /// before leaving.
    /// </summary>
    public void OnMenuPressed()
    {
        if (LevelWinFail_old.isAdshowing)
            return;
        resetTimeScale();
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;

        Methods.resumeGame();

        StartCoroutine("onMenuPressedRoutine");
    }

    void hideWinFail()
    {
    }

    /// <summary>
    /// Both branches send the loading scene to "Menu". The promo branch also clears the
    /// retry-with-promo flag and records that the promo was played. The wait for a fixed update
    /// comes between showing the ad and loading.
    /// </summary>
    IEnumerator onMenuPressedRoutine()
    {
        hideWinFail();
        showAd();


        yield return new WaitForFixedUpdate();


        if (Constants.retryWithPromoTank) {
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;

			SwitchScreenScript.Target ="Menu";			
			Application.LoadLevel("LoadingScene");
		}
		else{
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel("LoadingScene");
		}
      
    }
    /// <summary>
    /// Level 0 goes back to the menu instead of moving on to a next level.
    /// </summary>
    public void onNextPressed()
    {
        if (LevelWinFail_old.isAdshowing)
            return;
        resetTimeScale();
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
		Methods.resumeGame();

        if (Constants.Selected_Level == 0)
        {
            StartCoroutine("onMenuPressedRoutine");
        }
        else
            StartCoroutine("onNextPressedRoutine");
	}

	/// <summary>
	/// The level number goes up before the energy check, so even the no-energy route to the menu
	/// leaves Selected_Level advanced. With energy, riot mode loads hintMode directly. Other modes
	/// go through LoadingScene with whatever target SwitchScreenScript already holds.
	/// </summary>
	IEnumerator onNextPressedRoutine(){
		hideWinFail();
        yield return new WaitForEndOfFrame();

		showAd ();

		yield return new WaitForFixedUpdate();

		Constants.Selected_Level ++;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MissionComplete:Continue");


        if (Greentube.Energy.EnergyManager.HasEnoughEnergyToPlay())
        {
            Greentube.Energy.EnergyManager.UseEnergy();
           if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                Application.LoadLevel("hintMode");
                yield break;
            }
            else
            {
                Application.LoadLevel("LoadingScene");
            }
            
        }
        else
        {
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
        }
    }

	private void showAd()
	{
        AdManager.ShowMopub ();
	}

    /// <summary>
    /// Shows the per-run collectedCash, not the static Constants.cashcollected.
    /// </summary>
    void UpdateCash()
    {
        Methods_old.UpdateText(txtCash, collectedCash.ToString());
    }

    public void updateHealthBar(float hp)
    {
		if (hp < 0.5) {
        }
    }

    /// <summary>
    /// Reached from PlayerScript.OnGameOver, from onPlayerHit at zero health and from startTimer
    /// expiry. StopCoroutine("startTimer") works only because the timer was started by name.
    /// Background music comes back after 5 seconds, and player movement is cut after 0.5 seconds.
    /// </summary>
    public void gameOver()
    {
		Methods.resumeGame();
        StopCoroutine("startTimer");

        playerLoose.Play();
        Invoke("ResumeBgMusic", 5f);


        StartCoroutine(showGameoverAfterDelay());
		Invoke ("playermovementdisabled",0.5f);

    }
    void showGameoverAfterDelay2()
    {
        StartCoroutine(showGameoverAfterDelay());
    }

	/// <summary>
	/// Every enemy-tagged object is taken out of combat through its AIController, which each of
	/// them must have. With cameraEffect2 set, the effect is detached, time slows to 0.2 and a
	/// LeanTween spin restores the time scale when it finishes. The 0.1-second wait is scaled time,
	/// so at 0.2 it lasts about 0.5 real seconds.
	/// </summary>
	IEnumerator showGameoverAfterDelay()
    {
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		foreach (GameObject Enemy in Enemies)
        {
            Enemy.GetComponent<AIController>().hudOverride = true;
            Enemy.GetComponent<AIController>().isAlert = false;
            Enemy.GetComponent<AIController>().OnAttackEnd();
        }

        setLevelOver();
        Constants.isGameOver = true;

		hudItems.SetActive (false);

		if(cameraEffect2 != null)
        {
            cameraEffect2.transform.parent = null;
			Time.timeScale = 0.2f;

                cameraEffect2.SetActive(true);
            LeanTween.rotateY(cameraEffect2, -500, 1f).onComplete += resetTimeScale;
            yield return new WaitForSeconds(0.1f);
			
		} else {
			yield return new WaitForSeconds(0.1f);
		
		}
        levelFailComplete.gameObject.SetActive(true);
        levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0);
        
        // Event names carry the level number; for level 5 the short event is "Mission5:Fail".
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission"+ Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+ Constants.Selected_Level + ":Fail");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission" + Constants.Selected_Level);
	}
    /// <summary>
    /// Uses the same ad guard and music reset as the menu and next buttons, but sets Time.timeScale
    /// directly.
    /// </summary>
    void onRetryPressed()
    {
        if (LevelWinFail_old.isAdshowing)
            return;
		Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0.69f;
        Methods.resumeGame();
            StartCoroutine("onRetryPressedRoutine");


    }

    /// <summary>
    /// Selected_Level is not changed, so the same level is replayed. With energy, non-riot modes
    /// reload the gameplay scene directly instead of going through LoadingScene. The promo branch
    /// goes to the menu and stops there.
    /// </summary>
    IEnumerator onRetryPressedRoutine(){
		Constants.isLevelComplete = false;
		hideWinFail();
        showAd();


        yield return new WaitForFixedUpdate();



		if (Constants.retryWithPromoTank) {
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
            SwitchScreenScript.Target ="Menu";			
			Application.LoadLevel("LoadingScene");
            yield break;
		}
		if(Greentube.Energy.EnergyManager.HasEnoughEnergyToPlay())
        {

            EnergyManager.UseEnergy();
            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                Application.LoadLevel("hintMode");
            }
            else
            {
                Application.LoadLevel("IslandSurvivalEscape");
            }
        }
        else
        {
            SwitchScreenScript.Target = "Menu";
            Application.LoadLevel("LoadingScene");
        }
	}
	/// <summary>
	/// The second line reads "Night", two spaces, then the level number; level 7 gives "Night  7".
	/// </summary>
	public void setMissionDetailText(string txt){
        Methods_old.UpdateText(missionDetail, txt);
        Methods_old.UpdateText(missionDetail1, "Night" + "  " + Constants.Selected_Level);
    }
    /// <summary>
    /// Picks as camera target the showEnemyLevels entry whose object name equals the level number;
    /// level 6 needs an object named "6". If several match, the last one wins; if none does,
    /// camTarget keeps its inspector value. Then one of three branches runs: the zombieRotate level
    /// gets the cave tour, levels 6 and 8 get the zombie flyover, and every other level starts at
    /// once. Both intro branches end in MissionStart.
    /// </summary>
    public void onMissionContinuePressed(){
        Constants.isLevelComplete = false;

        for (int i = 0; i < showEnemyLevels.Length; i++)
        {
            if (showEnemyLevels[i].name == Constants.Selected_Level.ToString())
            {
                camTarget = showEnemyLevels[i];
            }
        }
        if (Constants.Selected_Level == Constants.zombieRotate)
        {
            MissionScreen.MoveToPostion(1);
            Invoke("Delay", 1);
        }
        else if(Constants.Selected_Level == 6 || Constants.Selected_Level == 8)
        {
            MissionScreen.MoveToPostion(1);
            Invoke("ShowZombies", 1);
        }
        else
        {
            missionStarted = true;
            Constants.isContinuePressed = true;
            MissionScreen.MoveToPostion(1);
            hudItems.SetActive(true);


            // The pause button is hidden on a tutorial level until that tutorial's preference
            // reads 1. The else-if chain means only the first matching level condition is applied.
            if (Constants.Selected_Level == 1 && PreferenceManager.getMovementtutorial() != 1)
            {
                pauseBtn.SetActive(false);
            }
            else if (Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() != 1)
                pauseBtn.SetActive(false);
            else if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1)
                pauseBtn.SetActive(false);
            else if (Constants.Selected_Level == Constants.pipeTutorialLevel && PreferenceManager.getcarttutorial() != 1)
                pauseBtn.SetActive(false);
            else if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1)
                pauseBtn.SetActive(false);

            // Level 3 turns on the truck flag before enemies are enabled.
            if (Constants.Selected_Level == 3)
            {
                Constants.showTruck = true;
            }
            spawnManager.EnableEnemiesAndKids();
            // Both timers start by name so the string overloads of StopCoroutine in gameOver and
            // OnRevivePressed can find them.
            StartCoroutine("TimerProgress");
            StartCoroutine("startTimer");
        }
    }
    /// <summary>
    /// Follow is switched off so it does not pull the camera back during the flyover. The move to
    /// the target takes 4 seconds, ZombieCamReset starts 5 seconds after this call, and
    /// MissionStart runs 3 seconds into the 4-second return. As a result, play begins about 1
    /// second before the camera arrives.
    /// </summary>
    void ShowZombies()
    {
        cam.GetComponent<Follow>().enabled = false;
        cam.gameObject.transform.LookAt(camTarget.transform);
        cam.gameObject.transform.localEulerAngles = camTarget.transform.localEulerAngles;
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.localPosition, "time", 4));
        Invoke("ZombieCamReset", 5);

        
    }
    void ZombieCamReset()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 4));
        
        cam.gameObject.transform.localEulerAngles = camReset.transform.localEulerAngles;
        Invoke("MissionStart", 3);
    }
    /// <summary>
    /// Runs 1 second after continue and starts the chain ShowCavemanDance → ShowCaveAround →
    /// CamReset → RotateCamToBack → MissionStart.
    /// </summary>
    void Delay()
    {
        cam.GetComponent<Follow>().enabled = false;
        cam.gameObject.transform.LookAt(camTarget.transform);
        ShowCavemanDance();
    }
    public void ShowCavemanDance()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.localPosition, "time", 3));
        StartCoroutine(ShowCaveAround());
    }
    /// <summary>
    /// After 2 seconds the camera turns 1 degree per frame for 200 frames, so the total is 200
    /// degrees and the duration depends on frame rate.
    /// </summary>
    public IEnumerator ShowCaveAround()
    {
        yield return new WaitForSeconds(2);
        for (int i = 0; i < 200; i++)
        {
            cam.transform.Rotate(Vector3.up * 1);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1);
        CamReset();
    }
    public void CamReset()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 3));
        StartCoroutine(RotateCamToBack());
        
    }
    /// <summary>
    /// Loop flag for RotateCamToBack. It is not set back to true in this class, so a second run
    /// skips the rotation and goes straight to the 1-second wait.
    /// </summary>
    bool lerpCoBool = true;
    bool lockBool = true;
    /// <summary>
    /// Each frame LerpAngle moves the yaw toward 190 by a deltaTime share of the remaining angle,
    /// taking the shorter way round. At 60 fps that closes about 1/60 of the gap per frame, and the
    /// loop ends once the yaw sits between 189 and 190 degrees.
    /// </summary>
    IEnumerator RotateCamToBack()
    {
        
        while (lerpCoBool)
        {
            Vector3 rot = cam.transform.eulerAngles;
            rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, 190f, Time.deltaTime), rot.z);
            cam.transform.eulerAngles = rot;
            if (cam.transform.eulerAngles.y >= 189)
            {
                if (cam.transform.eulerAngles.y <= 190)
                {
                    lerpCoBool = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1);
        MissionStart();
    }
    /// <summary>
    /// Same start-up as the immediate branch of onMissionContinuePressed, but it also re-enables
    /// the Follow camera that the intro sequences switched off.
    /// </summary>
    public void MissionStart()
    {
        cam.GetComponent<Follow>().enabled = true;
        missionStarted = true;
        Constants.isContinuePressed = true;
        hudItems.SetActive(true);


        if (Constants.Selected_Level == 1 && PreferenceManager.getMovementtutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() != 1)
            pauseBtn.SetActive(false);
        else if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1)
            pauseBtn.SetActive(false);
        else if (Constants.Selected_Level == Constants.pipeTutorialLevel && PreferenceManager.getcarttutorial() != 1)
            pauseBtn.SetActive(false);
        else if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1)
            pauseBtn.SetActive(false);
        spawnManager.EnableEnemiesAndKids();
        StartCoroutine("TimerProgress");
        StartCoroutine("startTimer");
    }
    public void playfollowme()
    {
        Methods.playSound(FollowMe);
    }
	/// <summary>
	/// Invoked by name 0.5 seconds after a loss or a win. Zeroing Translate stops the walk
	/// animation that the disabled controller would otherwise leave running.
	/// </summary>
	public void playermovementdisabled(){

		player.GetComponent<Controller3DExample> ().enabled = false;
		player.GetComponent<Animator> ().SetFloat ("Translate", 0f);
	}

	/// <summary>
	/// FindGameObjectsWithTag only returns active objects, so calling this again finds only enemies
	/// that became active since the last call.
	/// </summary>
	public void DisableAllEnemies(){
		GameObject[] grd = GameObject.FindGameObjectsWithTag ("EnemyTank");

		foreach (GameObject g in grd) {
			g.SetActive (false);
		}
	}
    /// <summary>
    /// Stars are saved first. The value of every CashBonus object is added to collectedCash, and
    /// the sum is added to the stored cash: stored 200, collected 30 and bonuses of 10 and 15 save
    /// 255. Progress moves forward only when the finished level is the saved frontier: saved escape
    /// level 4 with level 4 finished becomes 5, while replaying level 2 leaves it at 4.
    /// </summary>
    public void lvlComplete(bool isescapelevel)
	{
		Constants.isLevelComplete = true;
		PreferenceManager.setLevelStars (Constants.Selected_Level, Constants.StarsEarned);
		Invoke ("DisableAllEnemies",2f);
        playerWin.Play();
        Invoke("ResumeBgMusic", 3f);
        Invoke("playermovementdisabled", 0.5f);
        int cash = PreferenceManager.getPlayerCash();
        GameObject[] bonus = GameObject.FindGameObjectsWithTag("CashBonus");
        for (int i = 0; i < bonus.Length; i++)
        {
            collectedCash = collectedCash + bonus[i].GetComponent<Bonus>().value;
        }
        PreferenceManager.setPlayerCash(cash + collectedCash);
        SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission" + Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+ Constants.Selected_Level + ":Success");
        SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission" + Constants.Selected_Level);
        if (Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE)
        {

            if (PreferenceManager.getEscapeLevel() == Constants.Selected_Level)
            {
                PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel() + 1);
            }
            
        }
        else
        {


            if (Constants.SelectedGameMode == Constants.GAME_MODE.RIOT)
            {
                if (PreferenceManager.getRiotLevel() == Constants.Selected_Level)
                {
                    PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1);
                }
            }
        }

        StartCoroutine(showLvlCompleteAfterDelay(isescapelevel));
    }

	/// <summary>
	/// Runs the completion screen sequence with the inspector flag, without the saves and analytics
	/// done in lvlComplete.
	/// </summary>
	public void ShowLevelCompleteFailScreen(){
		StartCoroutine(showLvlCompleteAfterDelay (Is_Escapelevel));
	}


	/// <summary>
	/// Clears isGameOver so a still-running timer cannot fail the level. With a camera effect and
	/// rotation enabled, rotateCamera shows the panel. Otherwise, after 1 second, control passes to
	/// lvlCompleteFunctionality on the HudScript attached to the Hud-tagged object.
	/// </summary>
	IEnumerator showLvlCompleteAfterDelay(bool isescapelevel)
	{
		setLevelOver ();
        Constants.isGameOver = false;
		hudItems.SetActive (false);
        if (cameraEffect != null && Constants.shouldRotateCamera == true)
		{
            cameraEffect.SetActive(true);
            RotateCameraInvoker();
            yield return new WaitForSeconds(0.1f);
            player.GetComponent<Animator>().SetInteger("State", 20);
        }
        else
        {
            yield return new WaitForSeconds(1f);
            // Constants.level holds the last XP level seen, and 0 skips the check. For example,
            // level 2 with a saved XP level of 3 shows the level-up screen for 3 and stores 3.
            if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
            {
                ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
                Constants.level = PreferenceManager.getXP_LEVEL();
            }
            GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>().lvlCompleteFunctionality();
        }
	}

    /// <summary>
    /// Used as the LeanTween completion callback and before leaving the scene, undoing the 0.2 slow
    /// motion.
    /// </summary>
    void resetTimeScale()
    {
        Time.timeScale = 1f;
    }
    private void SlowZoom()
    {
        LeanTween.rotateX(cameraEffect, 11.26f, 0.5f).onComplete += RotateCameraInvoker;
    }

    void RotateCameraInvoker()
    {
        StartCoroutine(rotateCamera());
    }

    /// <summary>
    /// iTween's RotateBy counts in whole turns, so y 0.6 is 216 degrees. At a time scale of 0.2 the
    /// scaled waits of 0.1 and 1 seconds last about 0.5 and 5 real seconds before the completion
    /// panel appears.
    /// </summary>
    IEnumerator rotateCamera()
    {     
        Time.timeScale = 0.2f;
        iTween.RotateBy(cameraEffect, iTween.Hash("y", 0.6f, "time", 3f));
        yield return new WaitForSeconds(0.1f);
        if (Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0)
        {
            ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
            Constants.level = PreferenceManager.getXP_LEVEL();
        }
        yield return new WaitForSeconds(1f);
        levelFailComplete.gameObject.SetActive(true);
        levelFailComplete.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0f);
    }

	/// <summary>
	/// Pauses at once, unlike OnPausePressed; it neither checks missionStarted nor sets
	/// IsGamePause, and it hides the fire buttons as well.
	/// </summary>
	public void onBackPause()
	{
		Methods.pauseGame ();
    
		hudItems.SetActive (false);
        pausePanel_.MoveToPostion (0);
        fireButtons.SetActive(false);
    }

	private void OnLevelUpContinuePressed()
	{
		LevelUp.MoveToPostion (1, false, 0f, () => {
			return;
		});
	}


	/// <summary>
	/// Refills energy and mutes background music. The rating panel appears only when the player has
	/// not rated and the new level is 3 or higher; in that case the fail/complete panel is hidden
	/// and music returns after 5 seconds.
	/// </summary>
	private void ShowLevelUpScreen(int level)
	{
		levelUpScreenVal.text = level.ToString ();
		LevelUp.MoveToPostion (0);
        EnergyManager.FillEnergy();
        GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource>().volume = 0f;


		if (PreferenceManager.HasRatedUs == false && level >= 3) {
			Methods.playSound(levelUpSound);
            Invoke("ResumeBgMusic", 5f);
            RateUs.MoveToPostion(0);
			levelFailComplete.SetActive (false);
		}

	}
    /// <summary>
    /// The only music lookup in this class that is null-checked.
    /// </summary>
    public void ResumeBgMusic()
    {
        GameObject bgMusic = GameObject.FindGameObjectWithTag("BackGroundMusic");
        if (bgMusic)
        {
            bgMusic.GetComponent<AudioSource>().volume = 0.69f;
        }
        
    }


	/// <summary>
	/// Marks the rating as done so ShowLevelUpScreen stops offering the panel.
	/// </summary>
	private void RateUsYES()
	{
		PreferenceManager.HasRatedUs = true;
		Application.OpenURL ("");
	}

	private void RateUsNO()
	{
		PreferenceManager.HasRatedUs = true;
		RateUs.MoveToPostion (1);
	}

	/// <summary>
	/// Hides the panel without marking the rating, so it can come back at a later level-up of 3 or
	/// more.
	/// </summary>
	private void RateUsLATER()
	{
		RateUs.MoveToPostion (1);
	}





        /// <summary>
        /// Restores health to 100 and refreshes the bar through onPlayerHit(100, 100), which skips
        /// gameOver because health is above zero. It re-enables movement and returns enemies to
        /// normal behaviour.
        /// </summary>
        void OnRevivePressed()
    {
     hideWinFail();
        showAd();
        player.GetComponent<Animator>().SetInteger("State", 0);
        player.GetComponent<Animator>().SetTrigger("Revive");
        player.GetComponent<HealthController>().health = 100;
        onPlayerHit(100, 100);
        if (cameraEffect2 != null)
            cameraEffect2.SetActive(false);
        levelFailComplete.SetActive(false);
        hudItems.SetActive(true);
        player.GetComponent<Controller3DExample>().enabled = true;
        player.GetComponent<Controller3DExample>().ReLivePlayerAnim();
        player.GetComponent<Controller3DExample>().isDead = false;
        player.GetComponent<CharacterController>().enabled = true;
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject Enemy in Enemies)
        {
            Enemy.GetComponent<AIController>().hudOverride = false;
        }
        StopCoroutine("startTimer");
        // StartCoroutine runs startTimer up to its first yield, so it resets the count to
        // timeToComplete, shows it and decrements it. The assignment below then overwrites the
        // count with 300, so the next tick shows "05:00".
        StartCoroutine("startTimer");

        StopCoroutine("TimerProgress");
        StartCoroutine("TimerProgress");

        i_timerBar = 1f;
        TimeToComplete_Timer = 300;


        // The ad is reloaded 10 seconds after the revive ad is shown.
        Invoke("loadAd", 10f);
    }

    void loadAd()
    {
        AdManager.LoadMopub();
    }

    void ShowReviveAd()
    {
    }
    /// <summary>
    /// Frees every MainControlDoors Rigidbody so the doors can swing, then plays the sound source
    /// tagged JailDoorSound.
    /// </summary>
    void OpenJailDoors()
    {
        GameObject[] grd = GameObject.FindGameObjectsWithTag("MainControlDoors");

        foreach (GameObject g in grd)
        {
            g.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }
        GameObject.FindGameObjectWithTag("JailDoorSound").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// After 0.1 seconds, the cap and body renderers blink off and on 5 times at 0.5 seconds per
    /// half, about 5 seconds in all. The CharacterController stays disabled for the whole blink.
    /// </summary>
    IEnumerator Wait_Blinker()
    {
        yield return new WaitForSeconds(0.1f);
        int counter = 5;
        player.GetComponent<CharacterController>().enabled = false;
        while (counter > 0)
        {
            Debug.Log("Wait");
            person_body_mesh.enabled = false;
            person_cap_mesh.enabled = false;
            yield return new WaitForSeconds(0.5f);
            person_body_mesh.enabled = true;
            person_cap_mesh.enabled = true;
            yield return new WaitForSeconds(0.5f);
            counter--;
        }

        player.GetComponent<CharacterController>().enabled = true;
    }

    /// <summary>
    /// Stops the audio on every active LaserFence object; each one must carry an AudioSource.
    /// </summary>
    void stopLaserBuzzSound()
    {
        GameObject[] grd = GameObject.FindGameObjectsWithTag("LaserFence");

        foreach (GameObject g in grd)
        {
            g.GetComponent<AudioSource>().Stop();
        }
    }
}
