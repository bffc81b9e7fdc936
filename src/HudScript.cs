/*
 * Runs the in-level HUD. While enabled it listens for game-over, enemy-killed and dummy-hit
 * events, and it shows the mission begin screen once the mission has started and any level-1
 * cinematic has finished. It keeps the health bar, kill counter, cash and countdown text up to
 * date. A failure goes through gameOver, which calms the enemies and later calls onGameOver; a win
 * goes through lvlComplete, which saves progress and later calls lvlCompleteFunctionality; both
 * end on the same win/fail panel. Pausing stores the volume of each AudioSource it finds, and
 * resume or quit puts those volumes back; most other state is shared through static Constants and
 * PreferenceManager values.
 */
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

public class HudScript : MonoBehaviour {
	private SquadSwitcher _squadSwitcher;
	/// <summary>
	/// Each index is a squad slot. Start hides the button of any slot that
	/// PreferenceManager.getSquad reports as locked, and the Toggle methods reach indexes 0 to 3 in
	/// this array and in _squadIcons.
	/// </summary>
	public RectTransform[] _squadButtons;
	public RectTransform[] _squadIcons;
	/// <summary>
	/// Holds the button of the squad member now selected, which is kept hidden; it is shown again
	/// when another member is picked.
	/// </summary>
	public GameObject _disabledButton;
	public AnimateTweenUsingPositionArray beginScreen;
	public bool Is_Escapelevel;
	public PlayerScript player;
	public GameObject hoverModeItems, ShootModeItems, headShot, CivilianWarning, cameraEffect, cameraEffect2;
	public Text missionTitle,Objective,Target,Intel, WinMsg, FailMsg;
	public Text txtCash, txtCoin, txtLvl, txtEnemyCount,txtEscapeCount,timerText;
	public Image HealthBar;
	/// <summary>
	/// Taken from the inspector color in Awake and put back whenever health is at or above 60
	/// percent.
	/// </summary>
	Color healthBarColor;
	/// <summary>
	/// Set by both the fail and win routes; once it is true, gameOver returns at once.
	/// </summary>
	public bool levelOver;
	public LevelWinFail levelFailComplete;
	public Text failReasonText, successText;
	
	
	public GameObject hudItems, gameItems, zoomButton, aim, TutorialPanel, pausePanel,zoomScope,GameItems, hitSprite; 
	PlayerController playerController;
	private bool isZoomed;
	
	public AudioSource playerWin, playerLoose;
    [Tooltip("Zoom Scope Slider")]
    public Slider _zoomSlider;

    /// <summary>
    /// Seconds for the level countdown; showBeginScreen overwrites it with
    /// Constants.timeToCompleteLevel before the timers use it.
    /// </summary>
    public int timeToComplete=60;
	public Image enemiesKilledBar;
	
	/// <summary>
	/// rate is the fraction of the bar drained per second (1/60 for a 60 s level), and i_timerBar
	/// is the remaining fraction, which runs from 1 down to 0.
	/// </summary>
	float rate, i_timerBar;
	 public Transform MissionDetailsDialog;
	 public TextMesh SoundText;
	 public Image BreatherBar;

    public void RecoilScope()
    {
        // Scales the scope up to 1.3 over 0.1 s and back to 1 over another 0.1 s. It uses
        // LeanTween's estimated time rather than scaled game time.
        LeanTween.scale(zoomScope, Vector3.one * 1.3f, .1f).setUseEstimatedTime(true)
            .setOnComplete(() => { LeanTween.scale(zoomScope, Vector3.one, .1f).setUseEstimatedTime(true); });
    }
	
	void OnEnable()
    {
		// Static events hold these delegates, so OnDisable removes the same four handlers to stop
		// a disabled HUD from still being called.
		PlayerScript.OnGameOver += gameOver;
		ExitBehavior.OnGameOver+=gameOver;
		HealthController.OnEnemyKilled += OnEnemyKilled;
		FiringRangeDummy.OnDummyHit += OnDummyHit;
    }
	void loadAdd(){
		TapdaqManager.RequestAd();
	}
	/// <summary>
	/// Shows the health fraction. At zero health it ends the game; in survival mode it also saves
	/// this run's kill count as the last score and raises the stored maximum if beaten, so a last
	/// score of 12 over a maximum of 10 sets the maximum to 12.
	/// </summary>
	public void onPlayerHit(float health, float MaxHealth)
	{
		
		updateHealthBar(health/MaxHealth);
		if(health<=0){
			
			gameOver();
			if(Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL){
				                PreferenceManager.setSurvLast(Constants.lastSurvKilled);

								if(PreferenceManager.getSurvLast()>PreferenceManager.getSurvivalMax())
								{
									PreferenceManager.setSurvivalMax(PreferenceManager.getSurvLast());
								}
			}
		}
	}
	void OnDisable()
    {
		PlayerScript.OnGameOver -= gameOver;
		ExitBehavior.OnGameOver-=gameOver;
		HealthController.OnEnemyKilled -= OnEnemyKilled;	
		FiringRangeDummy.OnDummyHit -= OnDummyHit;
		if(SoundManager.GetInstance() != null)
		{
			SoundManager.GetInstance().StopAllSounds();
		}
    }
	
	void OnZoomSliderValueChanged(float value){
        PlayerController.Instance.OnZoomValueChanged(value);
    }
	int TimeToComplete_Timer;

	/// <summary>
	/// Counts i_timerBar down from 1 by rate each frame, so it reaches 0 after about timeToComplete
	/// seconds; onTimePicked can change rate while it runs.
	/// </summary>
	public IEnumerator TimerProgress(){
		rate = 1f/timeToComplete;
		i_timerBar =1.0f;
		
		while(i_timerBar >0){
			i_timerBar -= Time.deltaTime*rate;
		yield return 0;
	   }
	}

	/// <summary>
	/// Shows mm:ss once a second, counting down to and including 00:00: 75 gives "01:15". Time
	/// added by onTimePicked raises TimeToComplete_Timer, so it lengthens the countdown. When the
	/// loop ends, gameOver is called only if Constants.isGameOver is already set.
	/// </summary>
	public IEnumerator startTimer()
	{
		TimeToComplete_Timer = timeToComplete;
		while(TimeToComplete_Timer>=0)
		{
			int mins = TimeToComplete_Timer / 60;
			int secs = TimeToComplete_Timer % 60;
			timerText.text= mins.ToString("00")+":"+secs.ToString("00");

			TimeToComplete_Timer--;
			yield return new WaitForSeconds(1f);
		}
        if (Constants.isGameOver)
            gameOver();
	}
	
	public void OnZoomButtonPressed()
	{
		
	}
	
	
	/// <summary>
	/// Gates OnSloMoPressed; BlockSloMo and AllowSloMo switch it.
	/// </summary>
	bool SloMo=true;
	public void OnSloMoPressed(){
		if(SloMo)
			playerController.StartSloMo(BreatherBar);
	}

	public void BlockSloMo()
	{
		SloMo = false;
	}

	public void AllowSloMo()
	{
		SloMo = true;
	}
	
	public void ShowMissionDetailDialog(bool flag)
	{
		MissionDetailsDialog.gameObject.SetActive (flag);
	}
	public void punch()
	{
		// Looks up the player by tag on each press and does nothing if none is found; kick, UseAxe
		// and the climb methods work the same way.
		GameObject obj	=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if(obj)
		{
			obj.GetComponent<AttackAnimationEventReciever>().startPunching();
		}
	}
	public void UseAxe()
	{
		GameObject obj	=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if(obj)
		{
			obj.GetComponent<AttackAnimationEventReciever>().useAxe();
		}
	}
	/// <summary>
	/// Switches the torch. It flips Constants.isTourchUsing, the animator's isHoldingTourch bool
	/// and the torch object, and sets isUsingOtherComponent to the opposite of the torch state.
	/// Nothing happens if the player has no Animator.
	/// </summary>
	public void TestTourch()
	{
		Animator anim = null;
		GameObject obj	=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if(obj)
		{
			anim = obj.GetComponent<Animator>();
		}
		if(anim)
		{
			if (Constants.isTourchUsing)
			{
				Constants.isTourchUsing=false;
				obj.GetComponent<Controller3DExample>().Torch.gameObject.SetActive(false);
				Constants.isUsingOtherComponent=true;
				anim.SetBool("isHoldingTourch",false);
			}
			else
			{
				Constants.isTourchUsing=true;
				anim.SetBool("isHoldingTourch",true);
				Constants.isUsingOtherComponent=false;
				obj.GetComponent<Controller3DExample>().Torch.gameObject.SetActive(true);
			}
		}
	}
	public void kick()
	{
		GameObject obj	=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if(obj)
		{
			obj.GetComponent<AttackAnimationEventReciever>().startKicking();
		}
	}
	
	public void Climbing()
	{
		// On the climb-tree level, while the climb tutorial is unfinished, starting a climb moves
		// the tutorial to step 1.
		if(Constants.Selected_Level == Constants.climbTreeLevel &&  PreferenceManager.getClimbTutorial()==0)
		{
			tutorialScripts.climbStep=1;
		}
		GameObject obj=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if(obj)
		{
			obj.GetComponent<AttackAnimationEventReciever>().startClimbing();
		}
	}
	public void ClimbDown()
	{	
		GameObject obj=GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		
		// During that tutorial the player can climb down only at step 3, which then advances to
		// step 4; outside it, climbing down works whenever the player exists.
		if(Constants.Selected_Level == Constants.climbTreeLevel && PreferenceManager.getClimbTutorial()==0)
		{
			if(obj && tutorialScripts.climbStep==3)
			{
				obj.GetComponent<AttackAnimationEventReciever>().climbDown();
				tutorialScripts.climbStep=4;
			}
		}
		else if(obj)
		{
			obj.GetComponent<AttackAnimationEventReciever>().climbDown();
		}
		
	}
	public int getCurrentLevel(){
		return Constants.Selected_Level;
	}


	
	/// <summary>
	/// Level 1 sets waitForCinematics, so the begin screen waits until Constants.Cinematics is
	/// cleared.
	/// </summary>
	void Awake(){
		healthBarColor = HealthBar.color;
		if(Constants.Selected_Level ==1)
		{
			waitForCinematics = true;
			Constants.Cinematics=true;
		}
		StartCoroutine(showBeginScreen());
	}



	bool waitForCinematics;
	
	/// <summary>
	/// After 0.5 s it polls every 0.1 s until Constants.startMission is set and the cinematic wait
	/// has cleared. It then resets startMission so each start request is used once. Levels above 3
	/// fill every mission text from Constants; levels 1 to 3 set only the objective and shrink the
	/// existing intel text to size 30 and 28 through ResolveTextSize.
	/// </summary>
	IEnumerator showBeginScreen(){
		
		yield return new WaitForSeconds(.5f);
		while(!Constants.startMission || waitForCinematics)
		{
			if(!Constants.Cinematics)
			{
				
				waitForCinematics=false;
			}
			yield return new WaitForSeconds(.1f);
		}
		Constants.startMission=false;
		
        timeToComplete= Constants.timeToCompleteLevel;
		
		if(Constants.Selected_Level >3){
		missionTitle.text = Constants.MissionTitle;
		Objective.text = Constants.Objective;
		// The text set on the line above shows briefly, then TextTyper clears it after 0.1 s and
		// types it back in.
		StartCoroutine(TextTyper(Constants.Objective, Objective, 0.1f));
		if(Target){Target.text = Constants.Target;}
		if(Intel){Intel.text = Constants.Intel;}
		WinMsg.text = Constants.WinMessage;
		FailMsg.text = Constants.FailMessage;
		
		}
		else{
			Objective.text = Constants.Objective;
			StartCoroutine(TextTyper(Constants.ResolveTextSize(Objective.text, 30), Objective, 0.1f));
			Intel.text = Constants.ResolveTextSize(Intel.text, 28);
		}
		beginScreen.InAnimation();
		
	}
	
	/// <summary>
	/// Waits 0.1 s, clears the target, waits 1.3 s, then adds one character every timeOfTyping
	/// seconds and plays typeSound at the world origin. A 20-character objective at 0.1 s ends
	/// about 3.4 s after the call. If Constants.BeginPressed becomes true, typing stops and the
	/// text stays partly typed.
	/// </summary>
	IEnumerator TextTyper(string _sourceText,Text destination, float timeOfTyping){
		yield return new WaitForSeconds(0.1f);
		destination.text = string.Empty;
		yield return new WaitForSeconds(1.3f);
		int counter = 0;
		Vector3 position = Vector3.zero;
		while(!Constants.BeginPressed && counter < _sourceText.Length){
			destination.text += _sourceText[counter];
			if(typeSound!=null)
			{
				AudioSource.PlayClipAtPoint(typeSound, position);
			}
			counter++;
			yield return new WaitForSeconds(timeOfTyping);
		}
	}
	
	public AudioClip typeSound;
	public GameObject stickyButton;
	
	/// <summary>
	/// Runs as a coroutine. It resets the menu-from-pause and fail flags, then waits one frame
	/// before counting the play, asking for an ad, caching PlayerController.Instance and hiding
	/// locked squad buttons.
	/// </summary>
	IEnumerator Start () {
		Constants.MenuFromPause = false;
		Constants.LevelFail = false;
		if(SoundManager.GetInstance())
		{
			SoundManager.GetInstance().Play(SoundManager.Sound.MENU_BG);
		}
		yield return new WaitForEndOfFrame();
		PreferenceManager.NumberOfTimesGameIsPlayed++;
		loadAdd();
		
		// Invoke finds the method by its string name, so renaming setCurrentSceneValue silently
		// breaks this delayed call.
		Invoke("setCurrentSceneValue",4);
		SetSoundText();
		Constants.IsFirstBulletFired= false;
		playerController = PlayerController.Instance;
        int counter;
        for (counter=0;counter<_squadButtons.Length; counter++)
        {
            if (!PreferenceManager.getSquad(counter))
                _squadButtons[counter].gameObject.SetActive(false);
        }
	}
	
	private void enableStickyButton()
	{
		// Selected_Level-1 == 3 means level 4. Either tutorial flag slides the sticky button to
		// position 0.
		if(Constants.Selected_Level-1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughSquadChangeTutorial())
		{
			AnimateTweenUsingPositionArray anim = stickyButton.GetComponent<AnimateTweenUsingPositionArray>();
			anim.MoveToPostion(0,false,0.1f);
		}
		if(Constants.Selected_Level-1 == 3 && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3())
		{
			AnimateTweenUsingPositionArray anim = stickyButton.GetComponent<AnimateTweenUsingPositionArray>();
			anim.MoveToPostion(0,false,0.1f);
		}
	}

	private void setCurrentSceneValue(){
		Constants.Current_Scene=Constants.Android_Scene.GAMEPLAY;
	}
	
	public void updateHUD (){
		UpdateEnemyCountAndBar();
	}

	public void ShowCivilianWarning(bool flag)
	{
		CivilianWarning.SetActive(flag);
	}
	
	public void OnPausePressed(){
		Methods.pauseGame();
	}
	
	public void OnResumePressed(){
		Methods.resumeGame();
	}
	 void OnEnemyKilled(){
		UpdateEnemyCountAndBar();
		if(!Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial())
		   StartCoroutine(ContinueTutorial());
	}
	void OnDummyHit(){
		
		UpdateEnemyCountAndBar();
		}
	IEnumerator ContinueTutorial()
	{
		yield return null;
	}
	/// <summary>
	/// Three kills out of ten shows "3/10" and fills the bar to 0.3. A total above 1000 is treated
	/// as endless: the bar stays empty and the total reads "Infinity".
	/// </summary>
	private void UpdateEnemyCountAndBar(){
		if(enemiesKilledBar ==null)
			return;
		float value =0f;
        int totalEnemies = Sniper3DEnemyHandler.Instance.totalEnemies;
		int enemiesKilled = Constants.getLevelKP();
		
		txtEnemyCount.text = enemiesKilled+"/"+ totalEnemies;
		value = (float)enemiesKilled/(float)totalEnemies;
		if(totalEnemies >1000)
		{
			value = 0;
			txtEnemyCount.text = enemiesKilled+"/Infinity";
		}
		enemiesKilledBar.fillAmount = value;
    }
	private void UpdateCoin(){
		Methods.UpdateText(txtCoin,Constants.getPlayerCoins().ToString());
	}
	private void UpdateCash(){
		Methods.UpdateText(txtCash, Constants.getPlayerCash().ToString());
	}
	private void updatePowerBar(){
	}
	
	/// <summary>
	/// HP is a 0–1 fraction. Below 0.6 and above 0.3 the bar turns yellow, at 0.3 or below red, and
	/// otherwise it keeps its original color; 0.45 gives yellow and exactly 0.3 gives red.
	/// </summary>
	public void updateHealthBar(float HP){
		float val = HP;
		HealthBar.fillAmount =val;
		if(val<0.6 && val>0.3)
		{
			HealthBar.color = Color.yellow;
		}
		else if(val<=0.3f)
		{
			HealthBar.color = Color.red;
		}
		else
		{
			HealthBar.color = healthBarColor;
		}
	}
	
	/// <summary>
	/// Player death, exits and the timer can all call this, but the levelOver check lets only the
	/// first call through. That call plays the loss sound, disables movement after 0.5 s, raises
	/// the music after 5 s, and through showGameoverAfterDelay2 opens the fail panel after 3 s.
	/// </summary>
	void gameOver(){
		
		if(levelOver)
			return;
		setLevelOver();
		if(playerLoose)
			playerLoose.Play();
		Invoke("ResumeBgMusic",5);
		showGameoverAfterDelay2();
		Invoke("playermovementdisabled",0.5f);
	}
	void showGameoverAfterDelay2(){
		// Every object with the enemy tag must carry an AIController. Each one is put under HUD
		// override, made unalert and has its attack ended.
		GameObject[] enemies=GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		foreach( GameObject enemy in enemies){
			enemy.GetComponent<AIController>().hudOverride= true;
			enemy.GetComponent<AIController>().isAlert = false;
			enemy.GetComponent<AIController>().OnAttackEnd();
		}
		Invoke("onGameOver",3);
	}
	
	/// <summary>
	/// Adds seconds to the running countdown and sets rate from the new remaining time: 20 s left
	/// plus 10 gives 30 s and a rate of 1/30.
	/// </summary>
	public void onTimePicked(int val){
		TimeToComplete_Timer+=val;
		rate = 1f/TimeToComplete_Timer;
	}
	
	public void onHealthPicked(int val){
		HealthController hc = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<HealthController>();
		
		if(hc!=null)
		{
			// Heals only a player who is still alive and below full health; a health of 0 is left
			// as it is.
			if(hc.health!=0 && hc.health<hc.TotalHealth)
				hc.health+= val;
			updateHealthBar(hc.health/hc.TotalHealth);
		}
	}
	
	int collectedCash = 0;
	/// <summary>
	/// Adds to this level's cash and the global total. Each time the global total lands exactly on
	/// a multiple of 10, fire rate drops by 0.1 while it is above 0.2, so a total of 30 turns 0.5
	/// into 0.4. A pickup that jumps past a multiple, such as 8 to 13, does not count.
	/// </summary>
	public void onCashPicked(int val){
		
		{
			collectedCash+=val;
			Constants.cashcollected+= val;
			if(Constants.cashcollected%10==0)
			{
				if(Constants.gunFireRate>0.2)
				{
					Constants.gunFireRate-=0.1f;
				}
			}
			UpdateCash();
		}
	}
	/// <summary>
	/// Reached 3 s after gameOver. It logs the failure to GameAnalytics with the level number, sets
	/// the fail flags, hides HUD and aim, and shows the shared panel.
	/// </summary>
	public void onGameOver(){
		setLevelOver();
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission"+ Constants.Selected_Level+":Fail");
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+ Constants.Selected_Level+ ":Fail");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Fail, "Castle", "MissionFail", "Mission"+ Constants.Selected_Level, 0);
		Constants.isGameOver = true;
		Constants.LevelFail = true;
		hudItems.SetActive(false);
		aim.SetActive(false);
		levelFailComplete.gameObject.SetActive(true);
	}
	
	
	void InvokePause(){
		Methods.pauseGame();
	}
	
	public void SetFailReasonText(string failReason)
	{
		if(failReasonText)
			failReasonText.text = failReason;
	}

	public void DisableAllEnemies()
	{
		// Uses the literal tag "EnemyTank", not Constants.TANK3D_TAG_ENEMY, which
		// showGameoverAfterDelay2 uses.
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("EnemyTank");
		foreach( GameObject enemy in enemies){
			enemy.SetActive(false);
		}
	}

	public void ResumeBgMusic()
	{
		// 0.69 is the music volume used here and in OnMenuPressed.
		GameObject bgMusic = GameObject.FindGameObjectWithTag("BackGroundMusic");
		if(bgMusic)
			bgMusic.GetComponent<AudioSource>().volume= (0.69f);
	}

	public void playermovementdisabled()
	{
		GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		if(player){
			Controller3DExample playerController = player.GetComponent<Controller3DExample>();
			if(playerController)
				playerController.enabled = false;
			
			player.GetComponent<Animator>().SetFloat("Translate",0);
		}
	}

   public void ShowLevelCompleteFailScreen()
	{
		Invoke("lvlCompleteFunctionality", 2);
	}
	
	/// <summary>
	/// Saves stars, schedules enemy removal, the sound and movement changes, and the panel after 2
	/// s. Saved cash gets this level's pickups plus the value of each CashBonus object still in the
	/// scene: 500 saved, 40 picked up and two bonuses of 25 give 590.
	/// </summary>
	public void lvlComplete(){
		Constants.isLevelComplete = true;
		Constants.isGameOver = false;
		PreferenceManager.setLevelStars(Constants.Selected_Level, Constants.StarsEarned);



		Invoke("DisableAllEnemies", 2);

		if(playerWin)
			playerWin.Play();
		Invoke("ResumeBgMusic", 3);
		Invoke("playermovementdisabled",0.5f);
		
		int cashAmount = PreferenceManager.getPlayerCash();
		GameObject[] cashBonusarry = GameObject.FindGameObjectsWithTag("CashBonus");
		foreach(GameObject go in cashBonusarry)
		{
			collectedCash += go.GetComponent<Bonus>().value;
		}
		
		PreferenceManager.setPlayerCash(cashAmount+ collectedCash);
		
		SingeltonBase<GAManager>.Instance.LogDesignEvent("SplashStart:MainMenuScreen:PlayButtonMainMenu:LevelScreen:Mission"+ Constants.Selected_Level+":Success");
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission"+ Constants.Selected_Level+ ":Success");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GAProgressionStatus.Complete, "Castle", "MissionComplete", "Mission"+ Constants.Selected_Level, 0);
		if(Constants.SelectedGameMode == Constants.GAME_MODE.ESCAPE){
			// Progress moves on only when the level just won is the highest one unlocked; winning
			// level 3 again while level 5 is unlocked changes nothing.
			if(PreferenceManager.getEscapeLevel() == Constants.Selected_Level){
				PreferenceManager.setEscapeLevel(PreferenceManager.getEscapeLevel()+1);
			}
		}else if(Constants.SelectedGameMode == Constants.GAME_MODE.RIOT){
			if(PreferenceManager.getRiotLevel() == Constants.Selected_Level)
			{
				PreferenceManager.setRiotLevel(PreferenceManager.getRiotLevel() + 1 );
			}
		}
		
        Is_Escapelevel = true;
		Invoke("lvlCompleteFunctionality", 2);
	}
		
	public void setLevelOver(){levelOver = true;}
	public bool getLevelOver(){return levelOver;}
	
	
	/// <summary>
	/// If a camera effect is set and Constants.shouldRotateCamera is true, only that effect is
	/// turned on. Otherwise it shows the level-up screen when the XP level is above Constants.level
	/// (and Constants.level is not 0), and asks for a rating on even levels from 4 up if the player
	/// has not rated yet.
	/// </summary>
	public void lvlCompleteFunctionality(){
		setLevelOver();
		if(cameraEffect!=null && Constants.shouldRotateCamera)
		cameraEffect.SetActive(true);
		else{	
			if(Constants.level < PreferenceManager.getXP_LEVEL() && Constants.level != 0){
					SingeltonBase<MainMenuManager>.Instance.LevelUp.gameObject.GetComponent<LevelUpScript>().ShowLevelUpScreen(PreferenceManager.getXP_LEVEL());
					Constants.level = PreferenceManager.getXP_LEVEL();
			}
			if(!PreferenceManager.HasRatedUs && Constants.Selected_Level >= 4 && Constants.Selected_Level%2 ==0){
				SingeltonBase<MainMenuManager>.Instance.onRateUs();
			}
		}
		
		// With endTutorialLevel 3, levels 1 to 3 save their number as tutorial progress for as
		// long as the stored value is below 4.
		if((Constants.Selected_Level <= Constants.endTutorialLevel)&&  PreferenceManager.getEndTutorial() < Constants.endTutorialLevel+1){
			PreferenceManager.setEndTutorial(Constants.Selected_Level);
		}
		
		if (hitSprite)
		{
			hitSprite.gameObject.SetActive(false);
		}
		Constants.isGameOver = false;
		hudItems.SetActive(false);
		aim.SetActive(false);
		levelFailComplete.gameObject.SetActive(true);
		
		if(SoundManager.INSTANCE)
		{
			SoundManager.INSTANCE.StopSound(SoundManager.Sound.PANIC);
		}
	}
	
	public void disableLvlComplete(){
		levelFailComplete.gameObject.SetActive(false);
		aim.SetActive(true);
	}
	
	public void ShowDistanceShot()
	{
		
	}

	public void ShowHeadShot(){
		headShot.SetActive(true);
		// Grows the label to 1.2 over 0.5 s; the callback starts shrinking it back and hides it in
		// the same step.
		LeanTween.scale(headShot,new Vector2(1.2f,1.2f),.5f).setOnComplete(onHeadTextShowComplete);
	}
	
	void onHeadTextShowComplete(){
		LeanTween.scale(headShot,new Vector2(1f,1f),.4f);
		headShot.SetActive(false);
	}
	
	float[] ActualVolumes;
	AudioSource[] sounds;
	/// <summary>
	/// Saves each found AudioSource's volume into parallel arrays and mutes it. onPauseYes and
	/// onPauseNo read these arrays, so they depend on this method having run first.
	/// </summary>
	public void onPause(){
		aim.SetActive(false);
		
		Methods.pauseGame();
		hudItems.SetActive(false);
		pausePanel.SetActive(true);
		if (hitSprite)
		{
			hitSprite.gameObject.SetActive(false);
		}		
		if (GameItems)
		{
			GameItems.SetActive(false);
		}
		sounds = FindObjectsOfType<AudioSource>();
		ActualVolumes = new float[sounds.Length];
		for (int i = 0; i < sounds.Length; i++)
		{
			ActualVolumes[i] = sounds[i].volume;
			sounds[i].volume = 0f;
		}
	}


	/// <summary>
	/// Flips the saved sound setting and updates the label to match the new value.
	/// </summary>
	public void OnSound()
	{
		bool currentSoundStatus = PreferenceManager.getSoundStatus();
		PreferenceManager.setSoundStatus(!currentSoundStatus);
		currentSoundStatus = !currentSoundStatus;


		if(SoundText)
		{
			if(currentSoundStatus)
			{
				SoundText.text="Sound/On";
			}
			else
			{
				SoundText.text="Sound/Off";
			}
		}

	}

	private void SetSoundText()
	{

		bool currentSoundStatus = PreferenceManager.getSoundStatus();
		
		
		if(SoundText)
		{
			if(currentSoundStatus)
			{
				SoundText.text="Sound/On";
			}
			else
			{
				SoundText.text="Sound/Off";
			}
		}
	}

	private void ShowAdd()
	{
		Debug.Log("Mopub show request to admanager");
	}
	
	/// <summary>
	/// Puts back saved volumes, skipping sources destroyed since the pause, then resumes the game
	/// and loads LoadingScene with "Menu" as its target.
	/// </summary>
	public void onPauseYes(){
		SingeltonBase<MainMenuManager>.Instance.playClickSound();
		for (int i = 0; i < sounds.Length; i++)
		{
			if (sounds [i] != null)
			{
				sounds [i].volume = ActualVolumes [i];
				
			}
		}
		
		Constants.MenuFromPause = true;
		ShowAdd ();
		if(Constants.shouldShowPromoWeapon && !Constants.hasPlayedWithPromo)
		{
			Constants.hasPlayedWithPromo = true;
		}
		Methods.resumeGame();
		SwitchScreenScript.Target = "Menu";
		Application.LoadLevel("LoadingScene");
		Constants.isFromGame=true;
		SingeltonBase<MainMenuManager>.Instance.LoadMenuItems();
	}
	
	/// <summary>
	/// Sets timeScale back to 1 and the game mode to ESCAPE before leaving. The coroutine is
	/// started by its string name and waits one fixed update before loading.
	/// </summary>
	public void OnMenuPressed()
	{
		Time.timeScale = 1;
		GameObject.FindGameObjectWithTag("BackGroundMusic").GetComponent<AudioSource> ().volume = (0.69f);
		Constants.SelectedGameMode = Constants.GAME_MODE.ESCAPE;
		Methods.resumeGame ();
		StartCoroutine ("onMenuPressedRoutine");
	}
	
	IEnumerator onMenuPressedRoutine(){
		yield return new WaitForFixedUpdate ();
		// The promo-retry branch loads the menu without setting isFromGame or calling
		// LoadMenuItems.
		if (Constants.retryWithPromoTank) {
			Constants.retryWithPromoTank = false;
			Constants.hasPlayedWithPromo = true;
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel ("LoadingScene");
			yield break;
		} else {
			SwitchScreenScript.Target = "Menu";
			Application.LoadLevel ("LoadingScene");
			Constants.isFromGame = true;
			SingeltonBase<MainMenuManager>.Instance.LoadMenuItems ();
		}
	}
	
	public void onPauseNo()
	{
		SingeltonBase<MainMenuManager>.Instance.playClickSound();
		
		// The aim reticle comes back only if the zoom scope is not open.
		if(!zoomScope.activeSelf)
			aim.SetActive (true);
		
		Methods.resumeGame ();
		if (GameItems)
		{
			GameItems.SetActive(true);
		}
		hudItems.SetActive (true);
		pausePanel.SetActive (false);
		for (int i = 0; i < sounds.Length; i++)
		{
			if (sounds [i] != null)
			{
				sounds [i].volume = ActualVolumes [i];
				
			}
		}
	}
	
    /// <summary>
    /// Switches the squad, shows only icon 0, shows the button hidden for the last pick and hides
    /// button 0, so the selected member's button cannot be pressed again. The other three Toggle
    /// methods do the same for indexes 1 to 3.
    /// </summary>
    public void  ToggleToSquadMember1()
    {
        _squadSwitcher.ToggleToSquadMember1();
		foreach(var item in _squadIcons)
		{
			item.gameObject.SetActive(false);
		}
		_squadIcons[0].gameObject.SetActive(true);

		if(_disabledButton)
		{
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons[0].gameObject;
		_disabledButton.SetActive(false);
    }
	
	public void ToggleToSquadMember2()
	{
		_squadSwitcher.ToggleToSquadMember2();
		foreach(var item in _squadIcons)
		{
			item.gameObject.SetActive(false);                
		}

		_squadIcons[1].gameObject.SetActive(true);

		if(_disabledButton)
		{
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons[1].gameObject;
		_disabledButton.SetActive(false);



	}
    public void  ToggleToSquadMember3()
    {
        _squadSwitcher.ToggleToSquadMember3();

		foreach(var item in _squadIcons)
		{
			item.gameObject.SetActive(false);
		}
		_squadIcons[2].gameObject.SetActive(true);

		if(_disabledButton)
		{
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons[2].gameObject;
		_disabledButton.SetActive(false);



    }

    public void  ToggleToSquadMember4()
	{
	    _squadSwitcher.ToggleToSquadMember4();

		foreach(var item in _squadIcons)
		{
			item.gameObject.SetActive(false);
		}
		_squadIcons[3].gameObject.SetActive(true);

		if(_disabledButton)
		{
			_disabledButton.SetActive(true);
		}
		_disabledButton = _squadButtons[3].gameObject;
		_disabledButton.SetActive(false);



	}

}
