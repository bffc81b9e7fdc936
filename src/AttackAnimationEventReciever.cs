/*
 * Drives a character's fighting, item pickups and ladder or pipe climbing by setting Animator
 * parameters, switching held objects and weapon colliders on or off, and writing shared flags on
 * the static Constants class. Trigger contacts with tagged pickups change which held item is
 * visible and spawn an effect where the pickup was. Attacks, kicks, magic and climbs each split
 * into a start call and a later end or release call, and the punch1/punch2 flags, Girl_ and the
 * Constants flags carry state between those paired calls. Start waits 0.1 seconds before caching
 * the Animator and NavMeshAgent, so PlayerAnim is still null during that first moment.
 */
using UnityEngine;
using System.Collections;

public class AttackAnimationEventReciever : MonoBehaviour
{

	/// <summary>
	/// Values double as indexes into playerHandComponents, so that array must be filled in this
	/// order: fire_extinguisher is index 0, hose 1, and so on up to magicMove at 5.
	/// </summary>
	public enum playerComponents
	{
		fire_extinguisher,
		hose,
		hammer,
		candyStick,
		punch,
		magicMove
	}

    private Animator PlayerAnim;

    private NavMeshAgent PlayerAgent;

    public GameObject magicMoveButton;

	public GameObject Hammer;

	public GameObject HammerButton;

	public GameObject FireExtingusher;

	public GameObject FireExtingusherButton;

    public GameObject bat;

	public GameObject CandyStick;

	public GameObject SuperMoveButton;

    public WeaponCollisionCheck sword2;

	public AudioSource swingSound;

	public AudioSource PunchSound;

	public AudioSource kickSound;

    public AudioSource fire_clear_sound;

    public AudioClip collectsound;

    /// <summary>
    /// Indexed by playerComponents values; enableComponent keeps one entry visible and hides the
    /// rest, and startPunching can replace the punch slot with bat.
    /// </summary>
    public GameObject[] playerHandComponents;

    public WeaponCollisionCheck weapon;

    public WeaponCollisionCheck punch2Weapon;

    public WeaponCollisionCheck LegWeapon;

    public GameObject Axe;

    private float blendVal;

    public GameObject LightningEffect;

    /// <summary>
    /// World-unit radius for endMagic's damage; the test is &lt;=, so an enemy exactly 20 units
    /// away is still hit.
    /// </summary>
    public int magic_range = 20;

    /// <summary>
    /// Which punch variant is running; startPunching sets one, EndPunching2 clears punch1 and
    /// EndPunching clears punch2, and no new punch starts while both are true.
    /// </summary>
    private bool punch1, punch2;

    /// <summary>
    /// Guards Girl_ so only the first family-tagged contact is recorded; nothing here sets it back
    /// to true.
    /// </summary>
    private bool OnlyOnce = true;

    /// <summary>
    /// Chooses the branch in the attack start and end methods: non-players call setEnemyAttack on
    /// the weapon, the player plays sounds and writes Constants.isAttackStart.
    /// </summary>
    public bool isPlayer = true;

    /// <summary>
    /// Walks the whole array and activates only the matching index; an index past the end, such as
    /// 6 with six entries, leaves every entry inactive rather than throwing.
    /// </summary>
    public void enableComponent(int component_number)
    {
        for (int i = 0; i < playerHandComponents.Length; i++)
        {
            if (i == component_number)
            {
                playerHandComponents[i].SetActive(true);
            }
            else
            {
                playerHandComponents[i].SetActive(false);
            }
        }
    }

    // Use this for initialization
    IEnumerator Start()
    {
        // PlayerAnim and PlayerAgent are only looked up after this delay, and only when not
        // already set.
        yield return new WaitForSeconds(0.1f);

        if (!PlayerAnim)
        {
            PlayerAnim = gameObject.GetComponent<Animator>();
        }
        if (!PlayerAgent)
        {
            PlayerAgent = gameObject.GetComponent<NavMeshAgent>();
        }
        if (weapon != null)
        {
            weapon.SetIsPlayer(isPlayer);
        }
        if (LegWeapon != null)
        {
            LegWeapon.SetIsPlayer(isPlayer);
        }
        // Puts the extinguisher in its idle pose and hides it 0.6 seconds later, but only on an
        // object named player_character.
        disable_fire_exting_E();
    }

    void EnableMyControlls()
    {

    }

    private GameObject Girl_;

	public void TimeToPickGirl()
	{
		PlayerAnim.SetTrigger("BentDown");
	}

    public void JumpInJeep() {
        PlayerAnim.SetBool("jump", true);
		Invoke ("JumpOver",1f);
	}

	public void JumpOver() {
		PlayerAnim.SetBool("jump", false);
	}

    public void PlayerLeverPullAnim()
    {
        PlayerAnim.SetBool("LeverPull", true);
    }

    public void DisableLeverAnim()
    {
        PlayerAnim.SetBool("LeverPull", false);
    }

	void OnTriggerEnter(Collider other)
    {
        // A hammer pickup stays active for 0.5 seconds so its own AudioSource can play before
        // WaitforSoundtoOff hides it; the other pickups are hidden at once.
        if (other.tag == Constants.TANK3D_TAG_HAMMER_Prop && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.gameObject.GetComponent<AudioSource>().Play();
            StartCoroutine(WaitforSoundtoOff(other.gameObject));

            Hammer.SetActive(true);
            HammerButton.SetActive(true);

            CandyStick.SetActive(false);
            FireExtingusher.SetActive(false);

            // IdelEmptyHandorNot is 1 only after a hammer pickup; every other pickup branch sets
            // it back to 0.
            PlayerAnim.SetFloat("IdelEmptyHandorNot", 1);

            // Spawns the StickManEscape HolyEffect 0.5 units above the pickup's position; the
            // instance is not tracked afterwards.
            GameObject Holy = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject HolyInst = (GameObject)Instantiate(Holy, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
        }

        if (other.tag == Constants.TANK3D_Fire_Extingusher && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            // On level 0 each extinguisher pickup advances the tutorial counter by one.
            if (Constants.Selected_Level == 0)
            {
                Constants.tutorial_state++;
            }
            gameObject.GetComponent<Controller3DExample>().setFireExtinguisherCapacity();
            gameObject.GetComponent<AudioSource>().PlayOneShot(collectsound);
            other.gameObject.SetActive(false);
            FireExtingusher.SetActive(true);
            FireExtingusherButton.SetActive(true);

            Hammer.SetActive(false);

            CandyStick.SetActive(false);
            PlayerAnim.SetFloat("IdelEmptyHandorNot", 0);

            // Called straight after activating the extinguisher, so the hand object starts in its
            // idle pose with the spray stopped and playerHandComponents[0] is deactivated 0.6
            // seconds later.
            disable_fire_exting_E();

            GameObject Holy = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject HolyInst = (GameObject)Instantiate(Holy, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);    
        }

        // The hose branch hides the other held items and resets the hose hand object to its idle
        // pose with spray off; it activates no object of its own.
        if (other.tag == Constants.TANK3D_Water_Hose && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.gameObject.SetActive(false);

            Hammer.SetActive(false);

            CandyStick.SetActive(false);
            FireExtingusher.SetActive(false);
            PlayerAnim.SetFloat("IdelEmptyHandorNot", 0);
            disable_fire_hose_E();

            GameObject Holy = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject HolyInst = (GameObject)Instantiate(Holy, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
        }

        if (other.tag == Constants.TANK3D_CandyStick && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.gameObject.SetActive(false);

            // On the super-move tutorial level, a player whose tutorial preference is not 1 loses
            // controller input, has Translate set to 0 and gets the supermoveColliders object
            // hidden; the introduction object is pinged either way.
            if (Constants.Selected_Level == Constants.superMoveTutorial)
            {
                bool t = false;
                if (PreferenceManager.getSuperMovetutorial() != 1)
                {
                    t = true;
                    gameObject.GetComponent<Controller3DExample>().enabled = false;
                    gameObject.GetComponent<Animator>().SetFloat("Translate", 0);
                }
                GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().pingTutorial = true;
                GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().isTutorial = t;
                if (t)
                {
                    GameObject.FindGameObjectWithTag("supermoveColliders").SetActive(false);
                    t = false;
                }
            }
            gameObject.GetComponent<AudioSource>().PlayOneShot(collectsound);
			Hammer.SetActive(false);
			FireExtingusher.SetActive(false);
			CandyStick.SetActive(true);
			SuperMoveButton.SetActive(true);
			PlayerAnim.SetFloat("IdelEmptyHandorNot", 0); 
			disable_fire_hose_E();

            GameObject Holy = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject HolyInst = (GameObject)Instantiate(Holy, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
        }

        if (other.tag == Constants.TANK3D_magicMove && gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.gameObject.SetActive(false);
            magicMoveButton.SetActive(true);
            // Destroy takes effect after the current frame, so other.transform is still readable
            // for the effect position below.
            Destroy(other.gameObject);
            gameObject.GetComponent<AudioSource>().PlayOneShot(collectsound);
            PlayerAnim.SetFloat("IdelEmptyHandorNot", 0); 
            GameObject Holy = gameObject.GetComponent<StickManEscape>().HolyEffect;
            GameObject HolyInst = (GameObject)Instantiate(Holy, new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z), Quaternion.identity);
        }

        // Records the first family member touched; BentDownDone reads Girl_ and needs this to have
        // run first.
        if (other.tag == Constants.TANK3D_TAG_FAMILY && OnlyOnce)
        {
            Girl_ = other.gameObject;
            OnlyOnce = false;
        }
    }

    /// <summary>
    /// Deactivating a GameObject stops its AudioSource, so the 0.5-second delay gives the pickup
    /// sound that long to play.
    /// </summary>
    IEnumerator WaitforSoundtoOff(GameObject obj)
    {
        yield return new WaitForSeconds(0.5f);
        obj.SetActive(false);
    }

    /// <summary>
    /// Sets InHand on the first Animator found on Girl_ or its children.
    /// </summary>
    void BentDownDone()
    {
        Animator mAnim = Girl_.GetComponentInChildren<Animator>();
        mAnim.SetBool("InHand", true);
    }

    void MakeGripForFamily()
    {
        PlayerAnim.SetBool("isFamilyCarried", true);
        PlayerAgent.enabled = true;
    }

    IEnumerator PickUpGirl()
    {
        PlayerAnim.SetTrigger("BentDown");
        yield return 0;
    }

    /// <summary>
    /// The axe's BoxCollider stays enabled from useAxe until endAxe, covering the treeCut animation
    /// in between.
    /// </summary>
    public void useAxe()
    {

        Axe.SetActive(true);
        Axe.GetComponent<BoxCollider>().enabled = true;
        gameObject.GetComponent<Animator>().SetTrigger("treeCut"); 
    }

    /// <summary>
    /// Reverses useAxe: collider off first, then the axe hidden.
    /// </summary>
    public void endAxe()
    {
        Axe.GetComponent<BoxCollider>().enabled = false;
        Axe.SetActive(false);
    }
    
    /// <summary>
    /// GetComponentsInChildren returns the root and all nested children, so every waterSpray-tagged
    /// object under the extinguisher has its particles started and collider enabled; each needs
    /// both components. The object is then moved to its spraying pose and the clear sound starts.
    /// </summary>
    public void enable_fire_exting_E()
    {
        GameObject a = playerHandComponents[(int)playerComponents.fire_extinguisher];
        Transform[] objs =   a.GetComponentsInChildren<Transform>();
        foreach (Transform item in objs)
        {
            if (item.gameObject.CompareTag("waterSpray"))
            {
                item.gameObject.GetComponent<ParticleSystem>().Play();
                item.gameObject.GetComponent<Collider>().enabled = true;
            }
        }
        a.transform.localPosition = new Vector3(-0.135f, 0.031f, -0.226f);
        a.transform.localRotation = Quaternion.Euler(new Vector3(-21.3293f, 45.01883f, 12.91092f));
        fire_clear_sound.Play();
    }

	/// <summary>
	/// Acts only when this GameObject is named player_character; it stops the sound and spray
	/// particles, restores the idle pose and schedules hiding the object.
	/// </summary>
	public void disable_fire_exting_E()
    {
        if (transform.gameObject.name == "player_character")
        {
            fire_clear_sound.Stop();
            GameObject a = playerHandComponents[(int)playerComponents.fire_extinguisher];
            Transform[] objs = a.GetComponentsInChildren<Transform>();
            foreach (Transform item in objs)
            {
                if (item.gameObject.CompareTag("waterSpray"))
                {
                    item.gameObject.GetComponent<ParticleSystem>().Stop();
                }
            }
			a.transform.localPosition = new Vector3(-0.206f, 0.001f, -0.248f);
            a.transform.localRotation = Quaternion.Euler(new Vector3(-10.36926f, 42.75993f, 2.145119f));
			// The coroutine is not cancelled by enable_fire_exting_E, so an enable within these
			// 0.6 seconds is still followed by the object being hidden.
			StartCoroutine(TurnOffFireExtinguisher(a));
        }

    }

	IEnumerator TurnOffFireExtinguisher(GameObject OBJ)
	{
		yield return new WaitForSeconds(0.6f);
		OBJ.SetActive (false);
	} 

    /// <summary>
    /// Hose version of the extinguisher enable: starts the waterSpray particles and colliders and
    /// sets the spraying pose, with no sound.
    /// </summary>
    void enable_fire_hose_E()
    {
        GameObject a = playerHandComponents[(int)playerComponents.hose];
        Transform[] objs = a.GetComponentsInChildren<Transform>();
        foreach (Transform item in objs)
        {
            if (item.gameObject.CompareTag("waterSpray"))
            {
                item.gameObject.GetComponent<ParticleSystem>().Play();
                item.gameObject.GetComponent<Collider>().enabled = true;
            }
        }
		a.transform.localPosition = new Vector3(0.055f, -0.094f, -0.208f);
		a.transform.localRotation = Quaternion.Euler (new Vector3 (-37.6145f, -20.4714f, -124.504f));
    }

    /// <summary>
    /// Stops the hose spray and disables its colliders at once; the hose object itself stays
    /// active.
    /// </summary>
    public void disable_fire_hose_E()
    {
        GameObject a = playerHandComponents[(int)playerComponents.hose];
        Transform[] objs = a.GetComponentsInChildren<Transform>();
        foreach (Transform item in objs)
        {
            if (item.gameObject.CompareTag("waterSpray"))
            {
                item.gameObject.GetComponent<ParticleSystem>().Stop();
                item.gameObject.GetComponent<Collider>().enabled = false;
            }
        }
		a.transform.localPosition = new Vector3(-0.288f, -0.086f, 0.045f);
		a.transform.localRotation = Quaternion.Euler (new Vector3 (-22.1542f, 106.42f, 124.905f));
    }


    /// <summary>
    /// Opens the kick hit window with the leg collider and canHit; LegWeapon must be assigned here,
    /// while OnKickAttackEnd accepts null.
    /// </summary>
    void OnKickAttackStart()
    {
        LegWeapon.enableCollider();
        LegWeapon.canHit = true;
        if (!isPlayer)
        {
            LegWeapon.setEnemyAttack(true);
        }
        else
        {
            kickSound.Play();
        }
    }

    void OnKickAttackEnd()
    {
        if (LegWeapon != null)
        {
            LegWeapon.disableCollider();
            LegWeapon.canHit = false;
            if (!isPlayer)
            {
                LegWeapon.setEnemyAttack(false);
            }
        }
    }

    /// <summary>
    /// Turns the main weapon's collider off during down-defense and back on when it ends; both
    /// calls need weapon assigned.
    /// </summary>
    void OnDownDefenseStart()
    {
        weapon.disableCollider();
        weapon.SetIsDownAnim(true);
    }

    void OnDownDefenseEnd()
    {
        weapon.enableCollider();
        weapon.SetIsDownAnim(false);
    }

    /// <summary>
    /// Runs 0.5 seconds after a pipe release: clears the climb flags, refreezes rotation,
    /// re-enables navigation, torch and climb buttons. Gravity stays off.
    /// </summary>
    void ResetClimbValues()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        gameObject.GetComponent<Animator>().SetFloat("MoveWithPipes", 0);
        Constants.isWallClimbing = false;
        Constants.isPipeClimb = false;

        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
        gameObject.GetComponent<NavMeshAgent>().enabled = true;
        // A full pipe grab and release adds 3 here in total: one per startClimbing call and one in
        // this method.
        Constants.ladderPipeIncremental++;

        gameObject.GetComponent<Controller3DExample>().enableTorchModule();
        gameObject.GetComponent<DisbaleButtonList>().ClimbButtonsStatus(true);
        Constants.isClimbingDown = false;
    }

    /// <summary>
    /// Ladder counterpart of ResetClimbValues, run 0.5 seconds after release; it leaves navigation,
    /// which startLadderClimbing re-enables itself, and the climb counter alone.
    /// </summary>
    void ResetLadderClimbValues()
    {
        gameObject.GetComponent<Rigidbody>().useGravity = false;
        gameObject.GetComponent<Animator>().SetFloat("MoveWithLadder", 0);
        Constants.isWallClimbing = false;
       
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
         Constants.isladder = false;
    }
    public void onLadderDown_E()
    {
        
    }

    /// <summary>
    /// Reached through Invoke 2 seconds after a descent from the ladder top starts, switching the
    /// Animator into ladder movement.
    /// </summary>
    public void onLadderDown()
    {
        gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement", true);
    }
    /// <summary>
    /// Toggles between grabbing and releasing a ladder using Constants.isHangingWithObject as
    /// shared state. A grab looks for a Ladder-tagged object closer than 2 units, snaps x and z to
    /// its baseChildTop or baseChild child, turns to face it, and starts either the descend
    /// animation from the top or normal ladder movement.
    /// </summary>
    public void startLadderClimbing()
    {
        Constants.canMoveUp = false;
        Constants.isHangingWithObject = !Constants.isHangingWithObject;
        if (Constants.isHangingWithObject)
        {
            Constants.isladder = true;
            GameObject[] ladders = GameObject.FindGameObjectsWithTag(Constants.LadderTag);
            // Unless the character is flagged as at the ladder base, a grab is treated as coming
            // from the top.
            if (!Constants.is_onladderBase)
            {
                Constants.is_onladderTop = true;
            }
            bool gotLadder = false;
            for (int i = 0; i < ladders.Length; i++)
            {
                if (Vector3.Distance(gameObject.transform.position, ladders[i].transform.position) < 2f)
                {
                    // The NavMeshAgent stays off for the whole climb; the Animator is only off
                    // while the transform is repositioned and is re-enabled before the trigger is
                    // set.
                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    gameObject.GetComponent<Animator>().enabled = false;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    gameObject.GetComponent<Controller3DExample>().JamJoystick = true;
                    GameObject childs;
                    if (Constants.is_onladderTop)
                    {
                        childs = ladders[i].transform.FindChild("baseChildTop").gameObject;
                    }
                    else
                    {
                        childs = ladders[i].transform.FindChild("baseChild").gameObject;
                    }
                    gameObject.transform.position = new Vector3(childs.transform.position.x, gameObject.transform.position.y, childs.transform.position.z);
                    // Keeping the x and z Euler angles from before LookAt leaves only the yaw
                    // turned toward the ladder, so a ladder pivot at a different height does not
                    // tilt the character.
                    Vector3 normAng = gameObject.transform.localEulerAngles;
                    gameObject.transform.LookAt(ladders[i].transform.position);
                    gameObject.transform.LookAt(ladders[i].transform.position);
                    gameObject.transform.LookAt(ladders[i].transform.position);
                    gameObject.transform.LookAt(ladders[i].transform.position);
                    gameObject.transform.LookAt(ladders[i].transform.position);
                    gameObject.transform.LookAt(ladders[i].transform.position);
                    gameObject.transform.localEulerAngles = new Vector3(normAng.x, gameObject.transform.localEulerAngles.y, normAng.z);
                    gameObject.transform.position = new Vector3(childs.transform.position.x, gameObject.transform.position.y, childs.transform.position.z);
                    gameObject.GetComponent<Animator>().enabled = true;
                    if (Constants.is_onladderTop)
                    {
                        gameObject.GetComponent<Animator>().SetTrigger("LadderDown");
                        Invoke("onLadderDown", 2f);
                        Constants.is_onladderTop = false;
                    }
                    else
                    {
                        gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement", true);
                    }
                    gotLadder = true;
                    gameObject.GetComponent<Controller3DExample>().JamJoystick = false;
                    break;
                }
            }
            // No ladder within 2 units: the toggle is flipped back so isHangingWithObject ends
            // false.
            if (!gotLadder)
            {
                Constants.isHangingWithObject = !Constants.isHangingWithObject;
            }
        }
        else
        {
            // Both release branches re-enable navigation, clear EnableLadderMovement and
            // ClimbOnLadderEnd, and schedule ResetLadderClimbValues after 0.5 seconds.
            if (gameObject.GetComponent<Animator>().GetFloat("MoveWithLadder") < -0.2f)
            {
                gameObject.GetComponent<NavMeshAgent>().enabled = true;
                gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement", false);
                gameObject.GetComponent<Animator>().SetBool("ClimbOnLadderEnd", false);
                Invoke("ResetLadderClimbValues", 0.5f);
            }
            else
            {
                gameObject.GetComponent<NavMeshAgent>().enabled = true;
                gameObject.GetComponent<Animator>().SetBool("EnableLadderMovement", false);
                gameObject.GetComponent<Animator>().SetBool("ClimbOnLadderEnd", false);
                Invoke("ResetLadderClimbValues", 0.5f);
            }
        }
    }
    
    /// <summary>
    /// Shifts the character 0.1 units along world negative z whatever its facing; addIntoXFinal_E
    /// shifts 0.5 the same way.
    /// </summary>
    public void addIntoX_E()
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.1f);
    }

    public void addIntoXFinal_E()
    {
        gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z - 0.5f);
    }

    public void climbUpSound_E()
    {
        fire_clear_sound.Play();
    }

    /// <summary>
    /// Gravity turns on for the climb down; ResetClimbValues turns it off again and clears
    /// isClimbingDown.
    /// </summary>
    public void climbDown()
    {
        Constants.isClimbingDown = true;
        gameObject.GetComponent<Rigidbody>().useGravity = true;
    }

    /// <summary>
    /// Pipe version of startLadderClimbing: the same toggle on Constants.isHangingWithObject, a
    /// 2-unit search over Pipe-tagged objects, and an undo of the toggle when none is near. A grab
    /// disables the torch, starts pipe movement and hides the climb buttons.
    /// </summary>
    public void startClimbing()
    {
        Constants.ladderPipeIncremental++;
        Constants.isHangingWithObject = !Constants.isHangingWithObject;
        if (Constants.isHangingWithObject)
        {
            gameObject.GetComponent<Controller3DExample>().disableTorchModule();
            Constants.isPipeClimb = true;
            GameObject[] pipes = GameObject.FindGameObjectsWithTag(Constants.PipeTag);
            bool gotTheLadder = false;
            for (int i = 0; i < pipes.Length; i++)
            {
                if (Vector3.Distance(gameObject.transform.position, pipes[i].transform.position) < 2f)
                {
                    gameObject.GetComponent<Controller3DExample>().JamJoystick = true;

                    // LookAt is taken from the first child's x and z; straight after, the position
                    // becomes the pipe's x plus 0.5 and the pipe's z, so the child only sets the
                    // facing.
                    GameObject child = pipes[i].transform.GetChild(0).gameObject;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    gameObject.transform.position = new Vector3(child.transform.position.x, gameObject.transform.position.y, child.transform.position.z);
                    Vector3 normAng = gameObject.transform.localEulerAngles;
                    gameObject.transform.LookAt(pipes[i].transform.position);
                    gameObject.transform.localEulerAngles = new Vector3(normAng.x, transform.localEulerAngles.y, normAng.z);
                    gameObject.transform.position = new Vector3(pipes[i].transform.position.x + 0.5f, gameObject.transform.position.y, pipes[i].transform.position.z);
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
                    gameObject.GetComponent<Animator>().SetBool("EnablePipeMovement", true);

                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    gotTheLadder = true;
                    gameObject.GetComponent<Controller3DExample>().JamJoystick = false;

                    gameObject.GetComponent<DisbaleButtonList>().ClimbButtonsStatus(false);
                    break;
                }
            }
            if (!gotTheLadder)
            {
                Constants.isHangingWithObject = !Constants.isHangingWithObject;
            }
        }
        else
        {
            // Both release branches clear EnablePipeMovement and climbWall and run
            // ResetClimbValues 0.5 seconds later.
            if (gameObject.GetComponent<Animator>().GetFloat("MoveWithPipes") < -0.2f)
            {
                gameObject.GetComponent<Animator>().SetBool("EnablePipeMovement", false);
                gameObject.GetComponent<Animator>().SetBool("climbWall", false);
                Invoke("ResetClimbValues", 0.5f);
            }
            else
            {
                gameObject.GetComponent<Animator>().SetBool("EnablePipeMovement", false);
                gameObject.GetComponent<Animator>().SetBool("climbWall", false);
                Invoke("ResetClimbValues", 0.5f);
            }
        }
    }

	/// <summary>
	/// Shows the magicMove hand object and fires MagicMoveT; endMagic is the matching finish.
	/// </summary>
	private void startMagic()
	{
		int component_number = (int)playerComponents.magicMove;
		gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component_number);
		PlayerAnim.SetTrigger("MagicMoveT");
	}

    /// <summary>
    /// Calls getHitWithDamage(100, 0, true) on every Enemy-tagged object within magic_range,
    /// measured in 3D including height, so each needs a HealthController. It then returns to the
    /// punch hand object and hides magicMoveButton until another magic pickup.
    /// </summary>
    private void endMagic()
    {
        GameObject[] enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject item in enemies)
        {
            if (Vector3.Distance(gameObject.transform.position, item.transform.position) <= magic_range)
            {
                item.GetComponent<HealthController>().getHitWithDamage(100, 0, true);
            }
        }
        int component_number = (int)playerComponents.punch;
        gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component_number);
        magicMoveButton.SetActive(false);
    }

    /// <summary>
    /// When neither punch runs, Random.Range(0,2) gives 0 or 1: 0 picks punch2 (weapon swing,
    /// AttackType 1), 1 picks punch1 (AttackType 40). From batLevel on punch2 is forced, and while
    /// Constants.isInfiringState is set neither is picked, so the call does nothing.
    /// </summary>
    public void startPunching()
    {
        if(!punch1 || !punch2)
        {
            if(!punch1 && !punch2)
            {
                int a = Random.Range(0,2);
                if (a == 0)
                {
                    punch2 = true;
                }
                else
                {
                    punch1 = true;
                }
                if (Constants.Selected_Level >= Constants.batLevel)
                {
                    punch2 = true;
                    punch1 = false;
                    if (Constants.isInfiringState)
                    {
                        punch2 = false;
                        punch1 = false;
                    }
                }
            }
            if (punch1)
            {
                gameObject.GetComponent<Controller3DExample>().DisableTorchAnim();
                PlayerAnim.SetBool("Attacking", true);
                PlayerAnim.SetInteger("AttackType", 40);
                OnPunch2AttackStart();
            }
            if (punch2)
            {
                gameObject.GetComponent<Controller3DExample>().DisableTorchAnim();
                int component_number = (int)playerComponents.punch;
                if (Constants.Selected_Level >= Constants.batLevel)
                {
                    // From batLevel on, the punch slot is replaced by bat and weapon is pointed at
                    // the bat's WeaponCollisionCheck, so OnWeaponAttackStart drives the bat's
                    // collider.
                    gameObject.GetComponent<AttackAnimationEventReciever>().playerHandComponents[component_number] = bat;
                }
                gameObject.GetComponent<AttackAnimationEventReciever>().enableComponent(component_number);
                gameObject.GetComponent<AttackAnimationEventReciever>().weapon = gameObject.GetComponent<AttackAnimationEventReciever>().playerHandComponents[component_number].GetComponent<WeaponCollisionCheck>();
                PlayerAnim.SetBool("Attacking", true);
                PlayerAnim.SetInteger("AttackType", 1);
                OnWeaponAttackStart();
            }
        }
    }

    /// <summary>
    /// Ends the punch1 variant and EndPunching ends punch2; clearing the flag lets startPunching
    /// pick again.
    /// </summary>
    void EndPunching2()
    {
        gameObject.GetComponent<Controller3DExample>().EnableTorchAnim();
        punch1 = false;
        PlayerAnim.SetBool("Attacking", false);
        PlayerAnim.SetInteger("AttackType", 0);
        OnPunch2AttackEnd();
    }

    void EndPunching()
    {
        gameObject.GetComponent<Controller3DExample>().EnableTorchAnim();
        punch2 = false;
        PlayerAnim.SetBool("Attacking", false);
        PlayerAnim.SetInteger("AttackType", 0);
        OnWeaponAttackEnd();
    }

    /// <summary>
    /// SneakMode exactly 0 selects AttackType 4; any other value, such as 0.5, selects the sneak
    /// kick 150.
    /// </summary>
    public void startKicking()
    {
        if (PlayerAnim.GetFloat("SneakMode") == 0)
        {
            PlayerAnim.SetBool("Attacking", true);
            PlayerAnim.SetInteger("AttackType", 4);
        }
        else
        {
            PlayerAnim.SetBool("Attacking", true);
            PlayerAnim.SetInteger("AttackType", 150);
        }
        OnKickAttackStart();
    }

    void endKickingE()
    {
        PlayerAnim.SetBool("Attacking", false);
        PlayerAnim.SetInteger("AttackType", 0);
        OnKickAttackEnd();
    }

    /// <summary>
    /// Blocks further attacks through Constants.AttackEnabled and restarts the 3-second
    /// EnableAttackOnException timer, so attacks are allowed again after 3 seconds even if
    /// changeAttackState is not reached. Stopping by name before starting by name keeps a single
    /// timer running.
    /// </summary>
    void OnWeaponAttackStart()
    {
        Constants.AttackEnabled = false;
        StopCoroutine("EnableAttackOnException");
        StartCoroutine("EnableAttackOnException");
        if (weapon != null)
        {
            weapon.enableCollider();
            weapon.canHit = true;
            // The second sword joins the hit window only if active at this moment;
            // OnWeaponAttackEnd disables it whether or not it joined.
            if (sword2 != null && sword2.gameObject.activeSelf)
            {
                sword2.enableCollider();
                sword2.canHit = true;
            }
            AIController ctrl = GetComponent<AIController>();
            if (!isPlayer)
            {
                weapon.setEnemyAttack(true);
            }
            else
            {
                Constants.isAttackStart = true;
                // For the player, the swing sound plays only when the equipped-weapon preference
                // is 1; otherwise nothing plays.
                if (PreferenceManager.getWeaponEquipped() == 1)
                {
                    swingSound.Play();
                }
                else
                {
                }
            }
        }
    }
    /// <summary>
    /// Same as OnWeaponAttackStart but for punch2Weapon, and the player hears PunchSound when the
    /// equipped-weapon preference is not 1.
    /// </summary>
    void OnPunch2AttackStart()
    {
        Constants.AttackEnabled = false;
        StopCoroutine("EnableAttackOnException");
        StartCoroutine("EnableAttackOnException");
        if (punch2Weapon != null)
        {
            punch2Weapon.enableCollider();
            punch2Weapon.canHit = true;
            AIController ctrl = GetComponent<AIController>();
            if (!isPlayer)
            {
                punch2Weapon.setEnemyAttack(true);
            }
            else
            {
                Constants.isAttackStart = true;
                if (PreferenceManager.getWeaponEquipped() == 1)
                {
                    swingSound.Play();
                }
                else
                {
                    PunchSound.Play();
                }
            }
        }
    }
    /// <summary>
    /// Constants.is_attacking stays true until changeAttackState clears it.
    /// </summary>
    void attackAnimationStart()
    {
        Constants.is_attacking = true;
    }

    /// <summary>
    /// Closing the hit window leaves Constants.AttackEnabled alone; changeAttackState or the
    /// 3-second timer restores it.
    /// </summary>
    void OnWeaponAttackEnd()
    {
        if (weapon != null)
        {
            weapon.disableCollider();
            weapon.canHit = false;
            if (sword2 != null)
            {
                sword2.disableCollider();
                sword2.canHit = false;
            }
            if (!isPlayer)
            {
                weapon.setEnemyAttack(false);
            }
            else
            {
                Constants.isAttackStart = false;
            }
        }
    }

    void OnPunch2AttackEnd()
    {
        if (punch2Weapon != null)
        {
            punch2Weapon.disableCollider();
            punch2Weapon.canHit = false;
            if (!isPlayer)
            {
                punch2Weapon.setEnemyAttack(false);
            }
            else
            {
                Constants.isAttackStart = false;
            }
        }
    }

	/// <summary>
	/// canHit is cleared at once; the weapon object itself is removed after the current frame.
	/// </summary>
	public void disableWeaponObject() {
		
		weapon.canHit = false;
		Destroy (weapon.gameObject);
	}

    /// <summary>
    /// If this runs before 3 seconds pass, the pending EnableAttackOnException later sets
    /// AttackEnabled to true again.
    /// </summary>
    void changeAttackState()
    {
        Constants.is_attacking = false;
        Constants.AttackEnabled = true;
    }

    /// <summary>
    /// Fallback that allows attacks again 3 seconds after the latest attack start.
    /// </summary>
    public IEnumerator EnableAttackOnException()
    {
        yield return new WaitForSeconds(3.0f);
        Constants.AttackEnabled = true;
    }
    public void PlayerIdleAnim()
    {
    }
}
