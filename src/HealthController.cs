/*
 * Tracks hit points for a player, enemy or other object and reacts to damage passed to
 * getHitWithDamage, which lowers health, rescales the health bar and, at zero, disables colliders.
 * The object's tag then picks the reaction: a player tag drives the player's hit and death
 * animator states and reports to the HUD, while an enemy tag alerts its AIController, plays a hit
 * voice and animation and, on death, raises onDeath and the static OnEnemyKilled event through
 * DelayedDestroy. Fire damage repeats once a second through Invoke while startFire or isInFire is
 * set. Start must run before the first hit so totalHealth holds the starting health.
 */
using UnityEngine;
using System;
using System.Collections;

public class HealthController : MonoBehaviour
{
    public enum ObjectType
    {
        ENEMY, FURNITURE, PLAYER
    }

   public superMoveFollow superfollow;
    public bool is_superMoveEnemy;
	public GameObject redHealthBar;
    public bool isWazir;
	public float health = 100;
	public float fireDamage = 100;
	public float continuesDamage = 1;
	public Action<GameObject> onDeath = delegate(GameObject GO){};
	public Action<GameObject> onHit = delegate(GameObject GO){};
	public static event Action OnEnemyKilled;

	public BloodSplatterStickMan BloodSplatter;
	private float TimeToReclaim=5;

	private int hits=0;
	public AudioClip hitSound;
	public AudioClip DeathSound;
	public AudioClip attackSound;
	public AudioClip attackSound2;
	public AudioClip hitVoice;
	public AudioClip strangleSound;
	public AudioClip stabSound;
    private bool  FirstTimeWazirTransformation=true;
    /// <summary>
    /// Cancelling first keeps repeated outside calls from stacking several one-second timers. While
    /// burning and alive, it deals fireDamage if isInFire, otherwise continuesDamage, then
    /// schedules itself again. Example: health 100 and fireDamage 100 kill on the first tick, and
    /// no further tick is scheduled.
    /// </summary>
    public void isInFireDamage()
    {
        CancelInvoke("isInFireDamage");
        if ((isInFire || startFire) && health>0) {
            if (!isInFire){
                getHitWithDamage(continuesDamage,0,true);

            }
            else{
                getHitWithDamage(fireDamage,0,true);
            }
            Invoke("isInFireDamage", 1f);
        }
    }

    /// <summary>
    /// Starting health copied in Start, used as the denominator of the health bar scale.
    /// </summary>
    private float totalHealth;
	public float TotalHealth{
		get{
			return totalHealth;
		}
	}	
	public bool canGiveBonus;
	public GameObject healthBar;
	public int DeathType;

	/// <summary>
	/// Counts attack flows in which this enemy was hit; a death with exactly one counted flow shows
	/// the critical shot bonus.
	/// </summary>
	private int hit_count		=		0;
	private GameObject HUD;
	/// <summary>
	/// Set on the first hit while Constants.is_attacking and cleared by Update once attacking
	/// stops, so several hits in one attack add only one to hit_count.
	/// </summary>
	private bool is_first_hit_flow = false;
	private GameObject cashCollect;

   
    /// <summary>
    /// For super-move enemies: in the super move tutorial level whose preference is already 1, the
    /// whole object is hidden; in any other case the sight sprite, navigation agent and normal AI
    /// are switched to tutorial mode.
    /// </summary>
    private void superMoveEnemyCheck()
    {
       
       
            if (is_superMoveEnemy)
            {
            if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() == 1)
				{
					gameObject.SetActive(false);
				}
				   else
				{
				 gameObject.transform.FindChild("sightviewSprite").gameObject.SetActive(false);
                gameObject.GetComponent<NavMeshAgent>().enabled = false;
                gameObject.GetComponent<AIController>().is_tutorial = true;	
				}
            }
   
    }
	void Start ()
	{
        HUD = GameObject.FindGameObjectWithTag ("Hud");
        cashCollect = GameObject.FindGameObjectWithTag("cash");
        is_first_hit_flow = false;
        hit_count = 0;
		totalHealth = health;

		// Random.Range with int bounds excludes the upper bound, so this yields 0 or 1 and picks
		// the second clip half of the time.
		if(attackSound2 != null)
		{
			if (UnityEngine.Random.Range(0,2) == 0)
			{
					attackSound = attackSound2;
			}
		}

	}

	void Update ()
	{
		if (!Constants.is_attacking && is_first_hit_flow) {
			is_first_hit_flow = false;
		}
	}
	private static bool isStabbed = false;

	public GameObject zombieOnFire;
	public bool enemyDie;
	public bool startFire;
    public bool isInFire;

	public ObjectType characterType = ObjectType.ENEMY;

	public Bonus.BonusType dropType = Bonus.BonusType.Coins;
	public int dropValue;
    public GameObject gun;
    public AudioSource zombieSoundChange;
    bool isHitSound = false;

    void DelayHitSound()
    {
        isHitSound = false;
    }
	public void getHitWithDamage(float damage, int DeathT,bool sound)
	{
		
		// DeathType is recorded before the early return, so it updates even for an object that is
		// already dead.
		this.DeathType = DeathT;

		// Dead objects ignore further damage, so the death handling below runs once per object.
		if (health <= 0)
			return;
		health-=damage;
		if (health <= 0) {
			health = 0;
             if(redHealthBar)
            {
				redHealthBar.SetActive (false);
			}

			// Disabling the object's colliders and all child box colliders stops the corpse from
			// being hit or blocking movement.
			Collider[] allColliders = GetComponents<Collider> ();
            foreach (Collider col in allColliders)
            {
				col.enabled = false;
			}
			
			BoxCollider[] boxCollider = this.gameObject.GetComponentsInChildren<BoxCollider>();
            foreach (BoxCollider col in boxCollider)
            {
				col.enabled = false;
			}
		}
		if (this.healthBar != null) {

			// The bar's x scale is the remaining fraction, e.g. 30 of 120 gives 0.25.
			healthBar.transform.localScale = new Vector3(health/totalHealth,healthBar.transform.localScale.y,healthBar.transform.localScale.z);

			if(health == 0)
			{
				// At zero, y and z collapse as well, so the bar disappears entirely.
				healthBar.transform.localScale = new Vector3(health/totalHealth,0,0);
				if(redHealthBar)
				{
					redHealthBar.SetActive (false);
				}
			}

		}
		if (gameObject.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
			if (health > 0)
			{
                // With sound set, hitSound plays on this object; otherwise the shared Scream
                // source plays unless it is already playing.
                if(sound)
                playSound(hitSound);
                else
                    {
                        GameObject Scream_Sound = GameObject.FindGameObjectWithTag("Scream");
                        if (Scream_Sound!=null)
                    {if (!Scream_Sound.GetComponent<AudioSource>().isPlaying) 
                    {
                        Scream_Sound.GetComponent<AudioSource>().Play();
                    }}
                    }

				gameObject.GetComponentInChildren<Animator>().SetBool("GotHits",true);
				// GotHits is cleared by DisableHit 0.1 s later, so it acts as a short pulse.
				Invoke("DisableHit",0.1f);
			}
			else
			{
				playSound(hitSound);
				playSound(DeathSound);
				gameObject.GetComponentInChildren<Controller3DExample>().isDead = true;
				gameObject.GetComponentInChildren<Animator>().SetBool("Attacking",false);
				gameObject.GetComponentInChildren<Animator>().applyRootMotion = true;
				gameObject.GetComponentInChildren<Animator>().SetInteger("State",2);
			}
			
			
			FindObjectOfType<HudScript>().onPlayerHit(this.health,totalHealth);

		}
		if (gameObject.CompareTag (Constants.TANK3D_TAG_ENEMY)) {
			// Only the first hit of an attack flow increments hit_count.
			if(Constants.is_attacking && !is_first_hit_flow)
			{
				is_first_hit_flow = true;
				hit_count++;   
			}
			// An object named Tutorial with tutorialScripts must exist in the scene for any enemy
			// hit.
			if (GameObject.Find ("Tutorial").GetComponent<tutorialScripts> ().blackScreen)
            {
				GameObject.Find ("Tutorial").GetComponent<tutorialScripts> ().blackScreen.SetActive (false);
			}
			AIController ai = gameObject.GetComponent<AIController>();
			if(ai)
			{
				ai.isAlert = true;
				ai.isNeedToChase = true;
				if(ai.isHumanFearingAnimal)
				{
				    ai.isattackedByHuman = true;
					ai.shouldattack = true;
					ai.isRunningAway = false;
				}
			}
            gameObject.GetComponent<AudioSource>().Play();

            // The transformation fires once, when health first falls to 10 or below; this branch
            // takes precedence, so that hit skips onHit and the hit animation, while the death
            // block below still runs if health reached 0.
            if (health <= 10.0f && isWazir&& FirstTimeWazirTransformation)
            {
                FirstTimeWazirTransformation = false;
                StartCoroutine(FindObjectOfType<KillBonusManager>().WazirTransformation(gameObject));
            }
            else
            if (health>0)
            {
                	if(onHit != null)
			    {
				onHit(gameObject);
			    }

                // isHitSound limits hitVoice to once per 0.3 s, however often hits arrive.
                if (!isHitSound)
                {
                    isHitSound = true;
                    playSound(hitVoice);
                    Invoke("DelayHitSound", 0.3f);
                }
                StartCoroutine(playHitAnimation());
            }

			
			if (health <= 0)
			{
				// Delay runs two seconds later to unparent the gun and enable its collider.
				Invoke("Delay",2.0f);
                if (is_superMoveEnemy)
                {
                    superMoveFollow superfollow = gameObject.GetComponent<superMoveFollow>();
					if(superfollow)
					{
                    superfollow.alive=false;
					}
                }

                gameObject.GetComponent<NavMeshAgent>().baseOffset=0;
				if (BloodSplatter != null)
				{
					BloodSplatter.gameObject.SetActive(true);
				}
				gameObject.GetComponentInChildren<Animator>().applyRootMotion = true;
                GetComponent<AttackAnimationEventReciever>().disableWeaponObject();


				if (!isStabbed) 
				{
				}
				else
				{
					isStabbed = false;
				}

				if (!isHitSound) {
					isHitSound=true;
					playSound (hitVoice);
					Invoke ("DelayHitSound", 0.3f);
				}

				enemyDie = true;
				// A zero-delay Invoke defers the death sound to Unity's invoke scheduling instead
				// of calling it inline.
				Invoke ("PlayEnemyDeathSound", 0);
				// Both child objects must exist, or FindChild returns null and this line throws.
				gameObject.transform.FindChild("Sky001").gameObject.SetActive(false);
				gameObject.transform.FindChild("tutorialCollider").gameObject.SetActive(false);
				if(Constants.Selected_Level == Constants.gunTutorial) // killing person with gun tutorial
				{
					Constants.pickGun++;
				}
				// Despite its name, DelayedDestroy destroys nothing: it counts the kill and raises
				// the death events immediately.
				DelayedDestroy();


				// A kill made within a single counted attack flow counts as a critical shot.
				if(hit_count == 1)
				{
					StartCoroutine("displayCriticalShot",0f);
				}

				if(Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() != 1)
				{
					Constants.tutorialIncremental++;
				}
			}
			
	}
}

void Delay()
	{
	if (gun != null)
	{
	gun.transform.parent = null;
	gun.GetComponent<BoxCollider>().enabled = true;


	}

}
	IEnumerator displayCriticalShot()
	{
		// Plays the banner sound, shows the banner and awards 10 cash; the floating text is
		// spawned only if a cash object was found in Start, and after two seconds the text is
		// destroyed and the banner hidden.
		GameObject.FindGameObjectWithTag("CriticalShot").GetComponent<AudioSource>().Play();
		Constants.critical_shot_count++;
		HUD.GetComponent<HudScript_old> ().CriticalShot.SetActive (true);
		GameObject obj = null;
		if(cashCollect != null)							// Critical Shot Coins
		{
			obj = Instantiate(cashCollect);
			obj.transform.position = new Vector3(214,5812,0);
			obj.GetComponent<TextMesh>().text = "Silver 10";
			obj.SetActive(true);
			LeanTween.moveLocalY(obj,6000,1.0f);
		}
		HUD.GetComponent<HudScript_old> ().onCashPicked (10);
		yield return new WaitForSeconds (2.0f);
		HideCashText (obj);
		HUD.GetComponent<HudScript_old> ().CriticalShot.SetActive (false);
		
	}
	
	void HideCashText(GameObject obj)
	{
		Destroy (obj);
	}
	void PlayEnemyDeathSound()
	{
        // The ambient source is muted and the object's own source stopped, so the death clip plays
        // without the earlier hit sounds.
        zombieSoundChange.mute=true;
        gameObject.GetComponent<AudioSource>().Stop();
		int rand = UnityEngine.Random.Range(1,4);
		playSound(DeathSound);


	}
	void DisableHit()
	{
		gameObject.GetComponentInChildren<Animator>().SetBool("GotHits",false);
	}
	
	/// <summary>
	/// Volume is set on the shared AudioSource before PlayOneShot, so it also applies to later
	/// sounds on that source until changed; the default is 0.9.
	/// </summary>
	void playSound(AudioClip sound,float vol = 0.9f)
	{
		gameObject.GetComponent<AudioSource>().volume = vol;
		gameObject.GetComponent<AudioSource>().PlayOneShot(sound);

		
	}
	
	void DelayedDestroy()
	{
		Constants.enemieskilledinSession++;
		onDeath(gameObject);
		if (OnEnemyKilled != null)
			OnEnemyKilled();
	}
	
	IEnumerator playHitAnimation()
	{
		// hudOverride stays true for 1.12 s while the GotHit trigger plays on the root Animator,
		// not the child one used for players.
		gameObject.GetComponent<AIController>().hudOverride = true;
		gameObject.GetComponent<Animator>().SetBool("Attacking",false);
		
		
		gameObject.GetComponent<Animator>().SetTrigger("GotHit");
		yield return new WaitForSeconds(1.12f);
		gameObject.GetComponent<AIController>().hudOverride = false;
	}
	public AudioClip sword_clash;
	public void playSwordClashSound()
	{
		// The countdown lives in a static Constants field, so it is shared by all instances: a
		// clash plays, then the next 5 to 34 calls are skipped (int Range excludes 35).
		if (Constants.randum_number_sword == 0) {
			if(sword_clash != null)
			{
				playSound(sword_clash);
			}
			Constants.randum_number_sword = UnityEngine.Random.Range (5,35);
		} else {
			Constants.randum_number_sword--;
		}
	}
	public AudioClip footsteps;
	public void playWalkSound()
	{
		if(footsteps != null)
		{
			// The float Range includes both ends, so each footstep gets a volume from 0.5 to 1.1.
			float vol = UnityEngine.Random.Range (0.5f,1.1f);
			playSound(footsteps,vol);
		}
	}
	public AudioClip snowWalk;
	public void stopWalkingSound()
	{
	}
	public void playAttackSound()
	{
		playSound(attackSound);
	}
	public void playStrangledSound()
	{
		// isStabbed is static, shared by every instance and cleared by the next enemy death.
		isStabbed = true;
		playSound(strangleSound);
		StartCoroutine(stopStabSound());

	}
	public void playStabSound()
	{
		isStabbed = true;
		// The stab clip starts 0.1 s after the call.
		Invoke ("StabSound", 0.1f);
	}
	void StabSound()
	{
		playSound(stabSound);
		StartCoroutine(stopStabSound());
	}
	
	IEnumerator stopStabSound()
	{
		yield return new WaitForSeconds(5.0f);
	}
}
