/*
 * Builds a level when the scene starts, from a StickManSpawnDef asset loaded through Resources.
 * Start resets the per-level static flags in Constants and runs one of two coroutines. The
 * survival path loads a fixed asset. The escape/riot path loads the asset for the selected level,
 * instantiates enemies, civilians, hurdles, kids, switch pairs, fire items, cameras, snipers,
 * search lights and laser fences, and ends with SetPositions, which places the player and the
 * pickups. Both paths overwrite the shared def field before anything reads it. Spawned enemies,
 * kids and wives are stored in lists so that EnableEnemiesAndKids can switch their behaviour
 * components on later.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class StickManSpawnManager : MonoBehaviour
{
	/// <summary>
	/// Sets the clock for every level except level 1, and decides between day and night lighting;
	/// see spawnDayNight.
	/// </summary>
	public DayNightCycle dayNight;
	public AudioSource BGMusicAudioSrc;
	/// <summary>
	/// Candidate background tracks, indexed by def.BGMusicID or picked at random in spawnBGMusic.
	/// </summary>
	public AudioClip[] BGMusic;
	/// <summary>
	/// Prefabs indexed by FireStuff_data.FireItemNumber on each def.FireStuff marker.
	/// </summary>
	public GameObject[] FireStuff;
	public GameObject[] Floors;

	/// <summary>
	/// Enemy, civilian, hurdle and kid prefab arrays are indexed by the prefabID or civID stored on
	/// each def marker, so their order must match the ids used in the level assets.
	/// </summary>
	public GameObject[] PeoplePrefabs;
	public GameObject[] civilianPrefabs;
	public GameObject SecondCamera, CCTVCamera, Sniper, SearchLight, LaserFence, ElectricFence, InvisibleLaserFence, SimpleFence;

	/// <summary>
	/// Scene hint objects that SetPositions reconfigures one-to-one from def.PopUpDes; this array
	/// must be at least as long as the def's array.
	/// </summary>
	public HintDesc[] PopUpDes;

	public GameObject[] enemyPrefabs;
	public GameObject[] hurdlesPrefabs;
	public GameObject[] kidsPrefabs;
	public GameObject friendPrefab;
	public GameObject wifePrefab;

	public HudScript_old HUDscript;
	/// <summary>
	/// Replaced by the asset loaded in Survival or EscapeAndRiotLevels; every spawn method reads
	/// from whatever asset is loaded at that moment.
	/// </summary>
	public StickManSpawnDef def;
	public GameObject escapeCheckPoint;
	public GameObject guidingArrow;
	public string missionstring;

	private bool isDevMode = false;

	public GameObject Hammer, Wrench, Bat, Knife, GameComp, KeyPrefab,firstAidPrefab,foodItemPrefab,GunPrefab,WrongKeyPrefab,Lever,TelePort, PlayerCamera,TextMeshOnWall,computerRoom,GasCylinder,TimeBomb,Diamond,Card,safeArea,switchPoint;
    /// <summary>
    /// Inclusive clock range counted as daytime by spawnDayNight; outside it the player's torch is
    /// lit.
    /// </summary>
    public float dayMin = 6;
    public float dayMax = 18;
	/// <summary>
	/// Filled in the same order as def.positions, so index i here is the enemy built from
	/// def.positions[i]; EnableEnemiesAndKids depends on that pairing.
	/// </summary>
	private List<GameObject> enemyObjects = new List<GameObject>();
    private List<GameObject> KidObjects = new List<GameObject>();
    private List<GameObject> WifeObjects = new List<GameObject>();
    public GameObject cinematic;

	/// <summary>
	/// Level number forced into Constants.Selected_Level when dev mode is on.
	/// </summary>
	public int selectedLevel = 1;


	void Start ()
	{

		if (Constants.Selected_Level == 1 ){
		}

		// These statics persist across scene loads, so each one is reset here before the level
		// coroutines read them.
		Constants.isLevelComplete = false;
		Constants.isContinuePressed = false;
		Constants.AttackEnabled = true;
		Constants.GuardKeyLevel = false;
		Constants.KeyEquipped = false;
		Constants.enemieskilledinSession = 0;
		Constants.CardEquiped = false;
		Constants.firsttimedoorunlocked = false;
		Constants.shouldRotateCamera = false;

		// The dev override has to happen before either coroutine starts, because both read
		// Constants.Selected_Level.
		isDevMode = Constants.is_Dev_mode;

		if (isDevMode)
			Constants.Selected_Level = selectedLevel;


		Constants.ColorChangedVariable = true;
		Constants.InDoorCollider = false;
		Constants.FileCutRemains = 3;

		// StartCoroutine runs the coroutine at once up to its first yield, so def is already the
		// loaded asset by the time the camera type is read below.
		if (Constants.SelectedGameMode == Constants.GAME_MODE.SURVIVAL)
		{
			StartCoroutine ("Survival");
		}
		else
		{
			StartCoroutine ("EscapeAndRiotLevels");
	
		}


        // Uses def.InitialCamType from the asset just loaded by the coroutine, not the inspector
        // value.
        FindObjectOfType<Follow>().EnableCambyType(def.InitialCamType);
	}

    public void EnableCinematic()
    {
    }

    /// <summary>
    /// Picks a track and restarts playback from the beginning. The integer Random.Range excludes
    /// its upper bound, so with 4 clips the index is 0 to 3.
    /// </summary>
    void spawnBGMusic()
	{
		int selectedID = 0;
		if (def.randomBGSound ) {
			selectedID = UnityEngine.Random.Range (0,BGMusic.Length);
		} else {
			selectedID = def.BGMusicID;
		}
		BGMusicAudioSrc.clip = BGMusic [selectedID];
		// Stop before Play makes the track restart even when the same clip was already playing.
		BGMusicAudioSrc.Stop ();
		BGMusicAudioSrc.Play ();
	}

	/// <summary>
	/// Publishes the def's camera angle and turns camera rotation on only for non-escape levels. If
	/// the player camera has a CameraSecondOption, that component is told to apply the new angle.
	/// </summary>
	void setCamAngle(StickManSpawnDef def)
	{
		Constants.SelectedCamAngle = def.CameraAngle;
        Constants.shouldRotateCamera = !def.isEscapeLevel;
		if (PlayerCamera.GetComponent<CameraSecondOption>()) {
			PlayerCamera.GetComponent<CameraSecondOption>().setCamAngle ();
		}
	}
	/// <summary>
	/// Spawns the wife only when both the def marker and the prefab are set. She is kept in
	/// WifeObjects so EnableEnemiesAndKids can enable her Civilian component later.
	/// </summary>
	void SetWifePosition()
	{

		if (def.wifePosition != null && wifePrefab != null) {
			GameObject wife = (GameObject)Instantiate (wifePrefab);
			wife.transform.position = def.wifePosition.transform.position;
			wife.transform.rotation = def.wifePosition.transform.rotation;
            wife.GetComponent<Civilian>().isEscapeLevel = def.isEscapeLevel;
            WifeObjects.Add(wife);

		}
	}
	/// <summary>
	/// Places a friend at the def's marker pose. Unlike the wife, the friend is not tracked
	/// afterwards.
	/// </summary>
	void SetFriendPosition()
	{
		
		if (def.friendPosition != null && friendPrefab != null) {
			GameObject friend = (GameObject)Instantiate (friendPrefab);
			friend.transform.position = def.friendPosition.transform.position;
			friend.transform.rotation = def.friendPosition.transform.rotation;
		}
	}

	/// <summary>
	/// Survival setup: loads the fixed survival asset, applies the camera and mission text, starts
	/// the coroutine named SurvivalSpawning and places the player.
	/// </summary>
	IEnumerator Survival()
	{
		def = (StickManSpawnDef) Resources.Load("LevelDetails/SurvivalLevel", typeof (StickManSpawnDef));
		setCamAngle(def);
		HUDscript.setMissionDetailText (def.levelDescription.ToString());

		StartCoroutine ("SurvivalSpawning");
		SetPositions ();
		// The player must exist with this tag, otherwise the NavMeshAgent lookup after the yield
		// fails.
		GameObject player = GameObject.FindGameObjectWithTag (Constants.TAG_PLAYER_POSITION);
		// Waits for one fixed-update step after positioning, then enables the player's
		// NavMeshAgent.
		yield return new WaitForFixedUpdate ();
		player.GetComponentInChildren<NavMeshAgent> ().enabled = true;
	}


	/// <summary>
	/// Level 1 keeps the scene's own lighting. On other levels the clock is set from
	/// def.DayNightSlider. On the torch level the torch flag is cleared. Elsewhere a slider between
	/// dayMin and dayMax inclusive counts as day: with the defaults, 6 and 18 are day, while 19
	/// lights the torch.
	/// </summary>
	public void spawnDayNight()
	{
		if (Constants.Selected_Level != 1) {
			dayNight.setTime (def.DayNightSlider);

			if (Constants.Selected_Level != Constants.TorchLevel) {
				
				
				if (def.DayNightSlider >= dayMin && def.DayNightSlider <= dayMax) {
					Constants.isTourchUsing = false;
				} else {
					// The torch is lit on the object with the TANK3D player tag. If no such object
					// is found, nothing changes and the torch flag keeps its earlier value.
					GameObject player = 
						GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
					if (player) {
						Controller3DExample PlayerController = player.GetComponent<Controller3DExample> ();
						PlayerController.Torch.SetActive (true);
						Constants.isTourchUsing = true;
						Constants.isUsingOtherComponent = false;
						player.GetComponent<Animator> ().SetBool ("isHoldingTourch", true);
					}
				}
			} else {
				Constants.isTourchUsing = false;
			}
		}
	}

	/// <summary>
	/// Copies level-wide settings into Constants and the HUD, positions the hints, the player and
	/// the checkpoint, and instantiates each optional pickup whose marker the def provides. It runs
	/// last in both setup paths.
	/// </summary>
	public void SetPositions()
	{
		
		Constants.finalroom = def.finalDestRoomNo;
		HUDscript.timeToComplete = def.levelDuration;
		Constants.Password = def.password;
		Constants.GuardKeyLevel = def.GuardKeyLevel;
		if (def.ElectricFenceLevel && ElectricFence != null) {
			Instantiate (ElectricFence);
		}
		
		if(def.PlayerCamPos != null )
		{
			
		}

		// Each scene hint is activated and given the pose and settings of the def hint at the same
		// index.
		if (def.PopUpDes != null) {
			for (int i = 0; i < def.PopUpDes.Length; i++) {
				PopUpDes [i].GetComponent<HintDesc> ().IsAcTive = true; 
				PopUpDes [i].gameObject.transform.position = def.PopUpDes [i].gameObject.transform.position;
				PopUpDes [i].gameObject.transform.rotation = def.PopUpDes [i].gameObject.transform.rotation;
				PopUpDes [i].desc = def.PopUpDes [i].desc;
				PopUpDes [i].EnemyKillTutorial1 = def.PopUpDes [i].EnemyKillTutorial1;
				PopUpDes [i].JumpHint = def.PopUpDes [i].JumpHint;
				PopUpDes [i].enemiesNeedtokilled = def.PopUpDes [i].enemiesNeedtokilled;

			}
		} 


		//Setup the player position
		GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
		// Throws if no object carries the player-position tag, because player would be null.
		player.transform.position = def.playerPosition.position;
		player.transform.rotation = def.playerPosition.rotation;
		player.GetComponentInChildren<NavMeshAgent>().enabled = true;
		player.GetComponentInChildren<AttackAnimationEventReciever>().magic_range= def.magicRange;

		// Looked up but not used further in this method.
		GameObject Player_TANk3D = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);

		//Setup the enemies positions
		Constants.totalEnemies = def.positions.Length;

		// Escape levels move the checkpoint to the def pose and give it the reward type; other
		// levels hide it.
		if (def.isEscapeLevel)
		{
			escapeCheckPoint.transform.position = def.EscapeCheckPint.position;
			escapeCheckPoint.transform.rotation = def.EscapeCheckPint.rotation;
			escapeCheckPoint.GetComponent<EnableEscapeCheckPointType>().CheckPointType = def.RewardType;
		}
		else
		{
			escapeCheckPoint.SetActive(false);
		}

		// Unity objects convert to false when null or destroyed, so each pickup spawns only if the
		// def assigns its marker.
		if (def.HammerPos)
		{
			GameObject hammer = Instantiate(Hammer);
			hammer.transform.position = def.HammerPos.position;
			hammer.transform.rotation = def.HammerPos.rotation;
		}
		if (def.WrenchPos)
		{
			GameObject wrench = Instantiate(Wrench);
			wrench.transform.position = def.WrenchPos.position;
			wrench.transform.rotation = def.WrenchPos.rotation;
		}
		if (def.Bat)
		{
			GameObject bat = Instantiate(Bat);
			bat.transform.position = def.Bat.position;
			bat.transform.rotation = def.Bat.rotation;
			// Bat and knife are lifted 1 unit above their markers: a marker at y 0.5 puts the item
			// at y 1.5.
			bat.transform.position = new Vector3(bat.transform.position.x, bat.transform.position.y + 1f, bat.transform.position.z);
		}
		if (def.KnifePos)
		{
			GameObject knife = Instantiate(Knife);
			knife.transform.position = def.KnifePos.position;
			knife.transform.rotation = def.KnifePos.rotation;
			knife.transform.position = new Vector3(knife.transform.position.x, knife.transform.position.y + 1f, knife.transform.position.z);
		}
		if (def.GameCompleteObject)
		{
			GameObject game = Instantiate(GameComp);
			game.transform.position = def.GameCompleteObject.position;
			game.transform.rotation = def.GameCompleteObject.rotation;
		}

		if (def.Key)
		{
			GameObject KeyComplete = Instantiate(KeyPrefab);
			KeyComplete.transform.position = def.Key.position;
			KeyComplete.transform.rotation = def.Key.rotation;
		}

		if (def.firstAid)
		{
			GameObject firstAidCompelete = Instantiate(firstAidPrefab);
			firstAidCompelete.transform.position = def.firstAid.position;
			firstAidCompelete.transform.rotation = def.firstAid.rotation;
		}
		if (def.foodItem)
		{
			GameObject foodItemComplete = Instantiate(foodItemPrefab);
			foodItemComplete.transform.position = def.foodItem.position;
			foodItemComplete.transform.rotation = def.foodItem.rotation;
		}

		if (def.gun)
		{
			GameObject GunComplete = Instantiate(GunPrefab);
			GunComplete.transform.position = def.gun.position;
			GunComplete.transform.rotation = def.gun.rotation;
		}
		if (def.WrongKey != null)
		{
			// One wrong-key instance per marker transform.
			foreach (Transform tran in def.WrongKey)
			{
				GameObject WrongKeyCompelete = Instantiate(WrongKeyPrefab);
				WrongKeyCompelete.transform.position = tran.position;
				WrongKeyCompelete.transform.rotation = tran.rotation;
			}
		}
		if (def.Lever)
		{
			GameObject LeverInst = Instantiate(Lever);
			LeverInst.transform.position = def.Lever.position;
			LeverInst.transform.rotation = def.Lever.rotation;
		}
		if (def.TelePort)
		{
			GameObject TeleportInst = Instantiate(TelePort);
			TeleportInst.transform.position = def.TelePort.position;
			TeleportInst.transform.rotation = def.TelePort.rotation;
		}

		if (def.CardPosition)
		{
			GameObject CardInst = Instantiate(Card);
			CardInst.transform.position = def.CardPosition.position;
			CardInst.transform.rotation = def.CardPosition.rotation;
		}

		if (def.TutorialColliderObj) {
			// The def's own object is cloned here rather than a prefab field of this class.
			GameObject tutorialCollider = Instantiate (def.TutorialColliderObj);
		}

		// Each wall text is a fresh TextMeshOnWall instance that takes the marker's pose, text and
		// font size.
		if (def.TextOnWall != null)
		{
			for (int i = 0; i < def.TextOnWall.Length; i++)
			{
				GameObject TextMeshOnWalls = Instantiate(TextMeshOnWall);
				TextMeshOnWalls.gameObject.transform.position = def.TextOnWall[i].gameObject.transform.position;
				TextMeshOnWalls.gameObject.transform.rotation = def.TextOnWall[i].gameObject.transform.rotation;
				TextMeshOnWalls.GetComponent<TextMesh>().text = def.TextOnWall[i].text;
				TextMeshOnWalls.GetComponent<TextMesh>().fontSize = def.TextOnWall[i].fontSize;
			}


			// This and the following placements sit inside the TextOnWall check, so they run only
			// when that array is non-null. An empty array still lets them run.
			if (def.ComputerRoomPos != null)
			{
				GameObject ComputerRoom = Instantiate(computerRoom);
				ComputerRoom.transform.position = def.ComputerRoomPos.position;
				ComputerRoom.transform.rotation = def.ComputerRoomPos.rotation;
			}


			if (def.GasCylinder != null)
			{
				GameObject GasCylinders = Instantiate(GasCylinder);
				GasCylinders.transform.position = def.GasCylinder.position;
				GasCylinders.transform.rotation = def.GasCylinder.rotation;
					
			}

			if (def.SecondCameraPos != null)
			{
				// The second camera already exists in the scene and is moved, not instantiated.
				SecondCamera.transform.position = def.SecondCameraPos.position;
				SecondCamera.transform.rotation = def.SecondCameraPos.rotation;

			}


			// Both the def marker and the TimeBomb prefab must be set.
			if (def.TimeBomb != null && TimeBomb)
			{
				GameObject TimeBombs = Instantiate(TimeBomb);
				TimeBombs.transform.position = def.TimeBomb.position;
				TimeBombs.transform.rotation = def.TimeBomb.rotation;
			}

			if (def.DiamondPosition != null)
			{
				GameObject Diamonds = Instantiate(Diamond);
				// The diamond sits 1.2 units above its marker.
				Diamonds.transform.position = def.DiamondPosition.position + new Vector3(0,1.2f,0);
				Diamonds.transform.rotation = def.DiamondPosition.rotation;
			}
		}
	}

	/// <summary>
	/// Escape and riot setup. It logs the mission start, loads the asset for the selected level,
	/// spawns everything and places the player last.
	/// </summary>
	IEnumerator EscapeAndRiotLevels()
	{




		SingeltonBase<GAManager>.Instance.LogDesignEvent ("Mission" + Constants.Selected_Level + ":Start");
		SingeltonBase<GAManager>.Instance.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Castle", "MissionStart", "Mission" +Constants.Selected_Level, 0);
        
        
        
        
        
        

		// The asset path is built from the level number: level 3 loads
		// LevelDetails_EscapePlan/Lvl3. If no asset matches, def is null and the following reads
		// throw.
		def = (StickManSpawnDef)Resources.Load("LevelDetails_EscapePlan/Lvl" + Constants.Selected_Level, typeof(StickManSpawnDef));
        

        FindObjectOfType<Follow>().DisableSnowFall(def.InitialCamType, def.isSnowFall);

        Constants.is_in_snow = def.isInSnow;

		// spawnDayNight needs the TANK3D-tagged player to exist. SetPositions runs after every
		// spawner, so the player and pickups are placed once the level content is in.
		spawnBGMusic();
		spawnEnemies(enemyPrefabs);
        spawnCivilians(civilianPrefabs);
        spawnDayNight();
		spawnhurdles(hurdlesPrefabs);
		spawnkids(kidsPrefabs);
		spawnSwitchPositions ();
		spawnFloors(Floors);
		spawnDoors();
		spawnFireStuff();
		setCamAngle(def);
		setCCTVCameras();
		setSnipers();
		setSearchLights();
		setLaserFencePositions();
		setInvisibleLaserFencePositions();

		// The description is passed through Constants.ResolveTextSize with 25 before being shown
		// on the HUD. The raw description is kept in Constants.Objective.
		missionstring = Constants.ResolveTextSize(def.levelDescription.ToString(),25);
		HUDscript.setMissionDetailText (missionstring);
		Constants.startMission = true;
		Constants.Objective = def.levelDescription;
		Constants.timeToCompleteLevel = def.levelDuration;
		SetFriendPosition();
		SetWifePosition();
		SetPositions ();

		GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);

		// As in Survival, the player's NavMeshAgent is enabled once more after one fixed-update
		// step.
		yield return new WaitForFixedUpdate ();
		
		player.GetComponentInChildren<NavMeshAgent>().enabled = true;


	}

	/// <summary>
	/// One CCTV camera per def marker at the marker's pose. This is skipped when either the marker
	/// array or the prefab is null.
	/// </summary>
	void setCCTVCameras()
	{
		if (def.CameraPositions != null && CCTVCamera != null)
		{
			foreach (Transform T in def.CameraPositions)
			{
				Instantiate(CCTVCamera, T.position, T.rotation);
			}
		}
	}
	/// <summary>
	/// Same pattern as the CCTV cameras, for snipers.
	/// </summary>
	void setSnipers()
	{
		if (def.SniperPositions != null && Sniper != null)
		{
			foreach (Transform T in def.SniperPositions)
			{
               
				Instantiate(Sniper, T.position, T.rotation);
			}
		}
	}
	/// <summary>
	/// Same pattern as the CCTV cameras, for search lights.
	/// </summary>
	void setSearchLights()
	{
		if (def.SearchLightPositions != null && SearchLight != null)
		{
			foreach (Transform T in def.SearchLightPositions)
			{
				Instantiate(SearchLight, T.position, T.rotation);
			}
		}
	}
	/// <summary>
	/// Spawns a SimpleFence at each def fence marker and copies the marker's local scale onto it.
	/// </summary>
	void setFencePosition()
	{
		if (def.FencePositions != null)
		{
			for (int i = 0; i < def.FencePositions.Length; i++)
			{
				GameObject LaserFence = (GameObject)Instantiate(SimpleFence, def.FencePositions[i].transform.position, def.FencePositions[i].transform.rotation);
				LaserFence.transform.localScale = new Vector3(def.FencePositions[i].transform.localScale.x, def.FencePositions[i].transform.localScale.y, def.FencePositions[i].transform.localScale.z);
			}
		}

	}
	/// <summary>
	/// Spawns a laser fence per marker. The local variable hides the field, so the prefab is
	/// reached through this.LaserFence.
	/// </summary>
	void setLaserFencePositions()
	{
		if (def.LaserPositions != null)
		{
			for (int i = 0; i < def.LaserPositions.Length; i++)
			{
				GameObject LaserFence = (GameObject)Instantiate(this.LaserFence, def.LaserPositions[i].transform.position, def.LaserPositions[i].transform.rotation);
				// Scale and blink timings are copied only when the marker carries
				// DoneLaserBlinking; otherwise the instance keeps the prefab's scale and timings.
				if (def.LaserPositions[i].GetComponent<DoneLaserBlinking>() != null)
				{
					LaserFence.transform.localScale = new Vector3(def.LaserPositions[i].transform.localScale.x, def.LaserPositions[i].transform.localScale.y, def.LaserPositions[i].transform.localScale.z);
					LaserFence.GetComponent<DoneLaserBlinking>().offTime = def.LaserPositions[i].GetComponent<DoneLaserBlinking>().offTime;
					LaserFence.GetComponent<DoneLaserBlinking>().onTime = def.LaserPositions[i].GetComponent<DoneLaserBlinking>().onTime;
				}
			}
		}

	}
	/// <summary>
	/// Invisible lasers always take the marker's scale. Blink timings are copied only when both the
	/// instance and the marker have DoneLaserBlinking.
	/// </summary>
	void setInvisibleLaserFencePositions()
	{
		if (def.InvisibleLaserPositions != null)
		{
			for (int i = 0; i < def.InvisibleLaserPositions.Length; i++)
			{
				GameObject LaserFence = (GameObject)Instantiate(InvisibleLaserFence, def.InvisibleLaserPositions[i].position, def.InvisibleLaserPositions[i].rotation);
				LaserFence.transform.localScale = new Vector3(def.InvisibleLaserPositions[i].localScale.x, def.InvisibleLaserPositions[i].localScale.y, def.InvisibleLaserPositions[i].localScale.z);
				if (LaserFence.GetComponent<DoneLaserBlinking>() != null && def.InvisibleLaserPositions[i].GetComponent<DoneLaserBlinking>() != null)
				{
					LaserFence.GetComponent<DoneLaserBlinking>().offTime = def.InvisibleLaserPositions[i].GetComponent<DoneLaserBlinking>().offTime;
					LaserFence.GetComponent<DoneLaserBlinking>().onTime = def.InvisibleLaserPositions[i].GetComponent<DoneLaserBlinking>().onTime;
				}
			}
		}

	}

	/// <summary>
	/// Builds one enemy per def.positions entry, using that entry's prefabID to pick the prefab and
	/// its fields to configure health, drops, AI flags, the alert behaviour, the animation state
	/// and patrol points. Each enemy is appended to enemyObjects in def order.
	/// </summary>
	void spawnEnemies(GameObject[] enemyPrefabList) {

		for (int i = 0; i < def.positions.Length; i++) {
			GameObject enemy = (GameObject)Instantiate(enemyPrefabList[def.positions[i].prefabID]);


            // When the prefab's NavMeshAgent starts enabled, it is switched off while the
            // transform is moved and switched back on at the new spot.
            if (enemy.GetComponent<NavMeshAgent>().enabled)
            {
                enemy.GetComponent<NavMeshAgent>().enabled = false;
                enemy.transform.position = def.positions[i].transform.position;
                enemy.transform.rotation = def.positions[i].transform.rotation;
                enemy.GetComponent<NavMeshAgent>().enabled = true;

            }
            else
            {
                enemy.transform.position = def.positions[i].transform.position;
                enemy.transform.rotation = def.positions[i].transform.rotation;
            }

			//Setup the enemies prefab for every enmies
			enemy.GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = def.positions [i].damage;
			HealthController health = enemy.GetComponent<HealthController>();
			health.health = def.positions[i].health;

            health.dropType = def.positions[i].dropType;
            health.dropValue = def.positions[i].dropValue;
            health.is_superMoveEnemy = def.positions[i].is_superMove_enemy;

            // The primary target tag is overridden only when the def sets a non-empty value;
            // otherwise the prefab's own tag stays.
            if (def.Target_Tag != String.Empty)
            {
                enemy.GetComponent<AIController>().PrimaryTarget_Tag = def.Target_Tag;
            }
            enemy.GetComponent<AIController>().runThreshold = def.positions[i].runThreshold;
            enemy.GetComponent<AIController>().have_key=def.positions[i].have_key;
            enemy.GetComponent<AIController>().have_gifts = def.positions[i].have_gift;
			enemy.GetComponent<AIController>().have_card = def.positions[i].have_card;
			enemy.GetComponent<AIController>().have_Gun = def.positions[i].have_gun;
			enemy.GetComponent<AIController>().Droping_Uniform = def.positions[i].dropUniform;
			enemy.GetComponent<AIController>().bullet_damage = def.positions[i].damage;
			enemy.GetComponent<AIController>().is_firing_enemy = def.positions[i].is_firing_enemy;



			// GuardAlertbyPrisonerAI is added at runtime only to flagged enemies and hooked to the
			// enemy's HealthController.
			if (def.positions[i].hasAlertAI)
			{
				GuardAlertbyPrisonerAI alertAI = enemy.AddComponent<GuardAlertbyPrisonerAI>();

				alertAI.SetupHitCallBack(health);
                alertAI.id = def.positions[i].aiID;
                alertAI.guardIDs = def.positions[i].guardsIDs;
                alertAI.shouldReportGuard= def.positions[i].canReportToGuards;
                alertAI.targetCellposition=def.positions[i].targetCellposition;
			}

            AIController controller= enemy.GetComponent<AIController>();
            if (controller)
            {
                controller.ActivateAfter = def.positions[i].ActivateAfter;            
            }

            if (def.positions[i].type == LevelPositionData.PositionType.STANDINGANGRY)
				enemy.GetComponent<Animator> ().SetBool ("IsAngry", true);

            // Patrol points come from a PetrolPositions component on the def marker. The array
            // itself is handed to EnemyPetrol, and only when it is non-empty and the enemy has
            // that component.
            if(def.positions[i].gameObject.GetComponent<PetrolPositions>()!=null)
            {
               Transform[] TargetPoints= def.positions[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;

              if(TargetPoints != null && TargetPoints.Length>0 && enemy.GetComponent<EnemyPetrol>()!=null)
                {
                    enemy.GetComponent<EnemyPetrol>().points = TargetPoints;           
                }                   
            }

            
           
            // When the def sets this flag, every spawned enemy is told to fail the level on
            // detecting the player.
            if(def.LevelFailOnPlayerDetection)
            {
               controller.OnPlayerDetectedLevelFail=true;

            }
            enemyObjects.Add(enemy);


		}


	}
    /// <summary>
    /// Spawns civilians from def.civilians, choosing the prefab by civID. Patrolling civilians get
    /// the marker's patrol points and a speed chosen by movement type.
    /// </summary>
    void spawnCivilians(GameObject[] civiliansPrefabList)
    {
        if (def.civilians != null)
        {
            for (int i = 0; i < def.civilians.Length; i++)
            {
                GameObject CivilianObject = (GameObject)Instantiate(civiliansPrefabList[def.civilians[i].civID]);
                CivilianObject.transform.position = def.civilians[i].transform.position;
                CivilianObject.transform.rotation = def.civilians[i].transform.rotation;

                if (def.civilians[i].gameObject.GetComponent<PetrolPositions>() != null)
                {
                    Transform[] TargetPoints = def.civilians[i].gameObject.GetComponent<PetrolPositions>().PetrolPositionsList;

                    if (TargetPoints != null && TargetPoints.Length > 0 && CivilianObject.GetComponent<CivilianPetrol>() != null)
                    {
                        CivilianObject.GetComponent<CivilianPetrol>().points = TargetPoints;
                        // WALK gives 0.01 and RUN gives 0.03. Any other type leaves the speed at
                        // 0.
                        float SpeedConstant = 0;
                        switch (def.civilians[i].type)
                        {
                            case Civilians_requirements.movement_type.WALK:
                                SpeedConstant = 0.01f;
                                break;
                            case Civilians_requirements.movement_type.RUN:
                                SpeedConstant = 0.03f;
                                break;
                        }
                        
                        CivilianObject.GetComponent<CivilianPetrol>().movementSpeed = SpeedConstant;
                    }
                }

                
            }
        }
    }

	/// <summary>
	/// Each def entry creates two switchPoint instances, one at the enter marker and one at the
	/// exit marker, and links each fadeToOtherPosition to the other. When switchPoint is set,
	/// def.switch_pos must be non-null.
	/// </summary>
	void spawnSwitchPositions(){
		if (switchPoint != null)
		{
			for (int i = 0; i < def.switch_pos.Length; i++)
			{
				GameObject switch_enter = (GameObject)Instantiate(switchPoint);
				GameObject switch_exit = (GameObject)Instantiate(switchPoint);
				switch_enter.transform.position = def.switch_pos [i].enter_position.position;
				switch_enter.transform.rotation = def.switch_pos [i].enter_position.rotation;
				switch_exit.transform.position = def.switch_pos [i].exit_point.position;
				switch_exit.transform.rotation = def.switch_pos [i].exit_point.rotation;

				switch_enter.GetComponent<fadeToOtherPosition> ().other_point = switch_exit;
				switch_exit.GetComponent<fadeToOtherPosition> ().other_point = switch_enter;
			}
		}
	}
	void spawnFireStuff()
	{
		if (def.FireStuff != null)
		{
			foreach (GameObject T in def.FireStuff)
			{
				// The marker's FireStuff_data.FireItemNumber selects which FireStuff prefab to
				// clone; the instance takes the marker's pose.
				GameObject Fire = (GameObject)Instantiate(FireStuff[T.GetComponent<FireStuff_data>().FireItemNumber]);
				Fire.transform.position = T.transform.position;
				Fire.transform.rotation = T.transform.rotation;
			}
		}
	}
	void spawnDoors(){
	}
	void spawnFloors(GameObject[] floor){
		for (int i = 0; i < def.Floors.Length; i++) {
			
		}

	}

	/// <summary>
	/// Spawns hurdles by prefabID and places them at their markers. The same id also decides which
	/// component receives the def's settings: 0 fire, 1 spikes, 2 a single spike ball, 3 dragon
	/// heads, 5 a moving tile, 6 several balls, 7 a moving tile that also drops. Any other id is
	/// only placed.
	/// </summary>
	void spawnhurdles(GameObject[] hurdlesPrefabsList){

		for (int i = 0; i < def.hurdle_positions.Length; i++) {
			GameObject hurdle = (GameObject)Instantiate(hurdlesPrefabsList[def.hurdle_positions[i].prefabID]);
			hurdle.transform.position = def.hurdle_positions[i].transform.position;
			hurdle.transform.rotation = def.hurdle_positions[i].transform.rotation;

			/* Inject the how much emission to be decreased */
			if (def.hurdle_positions[i].prefabID == 0) {
				fire_collision fire = hurdle.GetComponent<fire_collision> ();
				// Hurdle type 0 takes its emission decrease rate and damage from the def entry.
				fire.emmision_decrease_rate= def.hurdle_positions[i].fire_emmission_rate;
				fire.set_damage = def.hurdle_positions [i].Damage_cost;
			}

			/* Inject the Spike anitmation positions */
			else if (def.hurdle_positions[i].prefabID == 1) {
				// Every spike_tiles child receives the same tween values, timings and damage.
				Component[] spikes = hurdle.GetComponentsInChildren<spike_tiles> ();
				foreach (spike_tiles spike in spikes) {
					spike.tween_value_up = def.hurdle_positions [i].Twean_value_up;
					spike.tween_value_down = def.hurdle_positions [i].Twean_value_down;
					spike.up_time = def.hurdle_positions [i].spike_up_time;
					spike.down_time = def.hurdle_positions [i].spike_down_time;
					spike.damage_cost = def.hurdle_positions [i].Damage_cost;
				}
			}

			/* Inject the Spike Ball Properties */
			else if (def.hurdle_positions[i].prefabID == 2) {
				// Spike balls, type 2 here and type 6 below, are the only hurdles that take the
				// marker's scale.
				hurdle.transform.localScale = def.hurdle_positions[i].transform.localScale;
				pendulum_oscilation spike_ball = hurdle.GetComponent<pendulum_oscilation> ();
				spike_ball.angle = def.hurdle_positions [i].spikes_ball_angle;
				spike_ball.speed = def.hurdle_positions [i].spikes_ball_speed;
				spike_ball.damage_cost = def.hurdle_positions [i].Damage_cost;
				spike_ball.is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;

			}

			/* Inject the Dragon Properties */
			else if (def.hurdle_positions[i].prefabID == 3) {
				// Every dragon_head child receives the same damage, flame timings and range.
				Component[] head = hurdle.GetComponentsInChildren<dragon_head> ();
				foreach (dragon_head dh in head) {
					dh.damage_cost = def.hurdle_positions [i].Damage_cost;
					dh.flame_in_time= def.hurdle_positions [i].flame_in_time;
					dh.flame_out_time= def.hurdle_positions [i].flame_out_time;
					dh.fire_range= def.hurdle_positions [i].flame_range;

				}
			}/* Inject the Tile properities */
			else if (def.hurdle_positions[i].prefabID == 5) {
				// Only the first TileMovement found in the hierarchy is configured.
				TileMovement TM = hurdle.GetComponentInChildren<TileMovement> ();
				TM.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				TM.value = def.hurdle_positions [i].Tile_movement;
				TM.is_floating = def.hurdle_positions [i].is_floating_tile;
				TM.is_misc = def.hurdle_positions [i].is_misc;
				TM.floating_speed = def.hurdle_positions [i].floating_speed;

			}/* Inject the Tile Ball Properties */
			else if (def.hurdle_positions[i].prefabID == 6) {
				// Unlike type 2, where a single pendulum_oscilation is set, every
				// pendulum_oscilation child receives the settings here.
				Component[] spike_ball = hurdle.GetComponentsInChildren<pendulum_oscilation> ();
				hurdle.transform.localScale = def.hurdle_positions[i].transform.localScale;
				foreach (pendulum_oscilation ball in spike_ball) {
					
					ball.angle = def.hurdle_positions [i].spikes_ball_angle;
					ball.speed = def.hurdle_positions [i].spikes_ball_speed;
					ball.damage_cost = def.hurdle_positions [i].Damage_cost;
					ball.is_around_x_axis = def.hurdle_positions [i].is_around_x_axis;
				}
			}
			else if (def.hurdle_positions[i].prefabID == 7) {
				//Inject Tile Properties
				TileMovement TM = hurdle.GetComponentInChildren<TileMovement> ();
				TM.Xaxis = def.hurdle_positions [i].is_around_x_axis;
				TM.value = def.hurdle_positions [i].Tile_movement;
				TM.is_floating = def.hurdle_positions [i].is_floating_tile;
				TM.is_misc = def.hurdle_positions [i].is_misc;
				TM.floating_speed = def.hurdle_positions [i].floating_speed;


				//Inject Drop Tile Properties
				drop_tiles DT = hurdle.GetComponent<drop_tiles> ();
				DT.drop_time = def.hurdle_positions [i].tile_drop_time;
				DT.destroy_time = def.hurdle_positions [i].tile_destroy_time;
			}
		}
	}

	/// <summary>
	/// Spawns kids when def.kids_positions is non-null, sets their following behaviour from the
	/// def, and records them in KidObjects for later enabling.
	/// </summary>
	void spawnkids(GameObject[] kidsPrefabsList){
        if(def.kids_positions != null)
        {
		for (int i = 0; i < def.kids_positions.Length; i++) {
			GameObject kid = (GameObject)Instantiate(kidsPrefabsList[def.kids_positions[i].prefabID]);
			kid.transform.position = def.kids_positions[i].transform.position;
			kid.transform.rotation = def.kids_positions[i].transform.rotation;
			 kid.GetComponent<follow_player>().is_follow_player = def.kids_positions[i].is_follow_player;
             kid.GetComponent<follow_player>().CollideAndFollow= def.kids_positions[i].CollideAndFollow;

             KidObjects.Add(kid);
		}
        }
	}

    

	/// <summary>
	/// Turns on AIController for every spawned enemy, follow_player for every kid and Civilian for
	/// every wife.
	/// </summary>
	public void EnableEnemiesAndKids()
	{
		foreach (GameObject GOB in enemyObjects)
		{
			GOB.GetComponent<AIController>().enabled = true;
		}
        // Re-applies ActivateAfter and isNeedToChase from def.positions by index. This relies on
        // enemyObjects having been filled in def.positions order by spawnEnemies.
        for(int i=0;i<enemyObjects.Count;i++)
        {
            GameObject GOB = enemyObjects[i];
            AIController controller = GOB.GetComponent<AIController>();

            if(controller)
            {
                controller.ActivateAfter = def.positions[i].ActivateAfter;   
                controller.isNeedToChase = def.positions[i].is_need_to_chase;       
            }
        }


		foreach (GameObject kids in KidObjects)
		{
			kids.GetComponent<follow_player>().enabled = true;
		}
		foreach (GameObject wifes in WifeObjects)
		{
			wifes.GetComponent<Civilian>().enabled = true;
		}
	}
}
