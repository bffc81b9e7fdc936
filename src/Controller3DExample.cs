/*
 * Drives a third-person player each frame from two on-screen sticks. The movement stick turns the
 * character relative to the main camera. Once the firing stick leaves its 0.2 dead zone, it
 * switches to shooting or fire-throwing and takes over the facing direction. The movement path
 * changes only rotation and Animator parameters, and turning runs through a single coroutine that
 * FaceDirection restarts. While hanging, the vertical axis instead drives ladder or pipe
 * animations and Rigidbody constraints. Button and animation-event handlers start attacks, pulls,
 * climbs, door unlocks and tool use; an attack start sets isAttacking, which halts Update until
 * the matching end handler clears it, and much state is shared through static Constants flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CnControls;
using Random = UnityEngine.Random;

// This is the movement script

public class Controller3DExample : MonoBehaviour
{ 
    public HealthController HC;
    
    public ButtonController buttonController;
    public GameObject Torch;
    public GameObject bat;
    /// <summary>
    /// Used as the t of Quaternion.Lerp, which clamps t to 0..1, so any value of 1 or more,
    /// including the default 2, snaps the rotation to its target in a single frame.
    /// </summary>
    public float ROTATE_SPEED = 2f;      // Speed up rotation
    public float movementSpeed = 5f;     // This is unused for the CharacterController - we just use the movement speed of the CharacterController for movement
    /// <summary>
    /// Compared with the raw stick vector's length, which can pass 1 diagonally: axes of (0.8, 0.8)
    /// give about 1.13 and count as running with the default of 1.
    /// </summary>
    public float runThreshold = 1f;
    private int AttackID = 1;
    /// <summary>
    /// True while the firing stick is past its dead zone; RotateCoroutine reads it to pick
    /// Rotation_offset over joyStickOffset.
    /// </summary>
    private bool isFiring;
    /// <summary>
    /// Counted up on each stab tap and reset to zero when the stab is allowed to start.
    /// </summary>
    private int no_of_taps;

    public TrySelection tray;

    private AudioSource pull_sink,unloack_door_sound;        // charachter will use that sound when drop in sink 
	public  AudioSource footsteps;

    public Vector3 gravity;

    //this is the joystick for movement
    public CNAbstractController MovementJoystick;         // Instance of Movement joystick

    public GameObject firingJoystick;
    public GameObject HandAnim;
    public GameObject SuperMoveButton , KickButton , PunchButton;
    public CNJoystick playerjoystick;
    public SimpleJoystick playerMovementJoyStick;
    
    
    private CharacterController _characterController;
    private Transform _mainCameraTransform;   
    private Transform _transformCache;          // a cache of this controllers transform
    private Transform _playerTransform;

    /// <summary>
    /// t for easing the Translate blend value; at 1 the new value replaces the old one outright,
    /// and lower values move part of the way each update.
    /// </summary>
    public float lerpFactor = 1f;
    public Animator playerAnim;
    public Transform characterControllerCenterSource;
    public Vector3 centerFixOffset;
	
	public bool isDead;
	public Transform ClimbDownPoint;
    /// <summary>
    /// Last idle variant chosen by ChangeIdelAnim; 9 lies outside the 1..3 range, so the first pick
    /// is never treated as a repeat.
    /// </summary>
    private int lastAnim = 9;
     /// <summary>
     /// OnPull and OnSinkPullStart act on the sink only while this is true, and OnSinkPullEnd
     /// clears it.
     /// </summary>
     public bool is_sink_in_hand = false;
    public GameObject sinktohide, DoorToUnlock,ComboButton;
    /// <summary>
    /// Awake reads element 0, so the array must hold at least one entry.
    /// </summary>
    public WeaponCollisionCheck[] weapons;
    public Follow CameraFollowObject;
    public AttackAnimationEventReciever eventReceiver;

    /// <summary>
    /// Set while spraying; stopFire checks it after its delay, so spraying restarted within that
    /// delay is not cut off.
    /// </summary>
    private bool fireExtinguisher_lock = false;
    /// <summary>
    /// Keeps decreaseExtinguisherCapacity looping; clearing it ends that loop within a second.
    /// </summary>
    private bool fireExtDecreasing = false;
    public BoxCollider temp;
    public AudioSource superMoveSound;
    public bool playerHasGun;
    public GameObject laser;
    
    public AudioSource firingSound;
    public GameObject gun,fireGun;
    public float Rotation_offset = 0;         // you can rotate parent here of -50 and + 50 ,gun firing scene to hit face of enemy
    public float joyStickOffset = 0;
    public bool ifSneakMode;
    public SpearThrow spearThrow;
    public GameObject spearButton;
    public CutTreeAndSpearController spearUpdate;
    /// <summary>
    /// Movement stick axes read each frame; x_prev and y_prev keep the last values that got past
    /// the dead zone.
    /// </summary>
    float lastX, lastY, x_axis, y_axis;
    float x_prev, y_prev;
    bool lerp_stop;
    /// <summary>
    /// Eased Translate or walkInTruck blend value, kept across frames so Mathf.Lerp can move it
    /// gradually.
    /// </summary>
    float prev_Value;
    /// <summary>
    /// Makes fireController.Delay run once per press of the firing stick; cleared when the stick
    /// returns to the dead zone.
    /// </summary>
    bool isLock;
    public bool hasFireThrower;
    /// <summary>
    /// Remembers that the fire thrower is running, so it is stopped once when the firing stick is
    /// released.
    /// </summary>
    bool isThrowingFire;
    public FireController fireController;
  
    public Firethrow fireThrower;
    public GameObject mobile;
  
    private void Awake() {
        // Rotation and animation updates advance once per frame, so their pace follows this cap.
        Application.targetFrameRate = 60;

        // The animation event receiver starts out holding the first weapon; UpdateWeapon can swap
        // it later.
        GetComponent<AttackAnimationEventReciever>().weapon = weapons[0];
    }
    /// <summary>
    /// weaponIndex must be a valid index into weapons; the chosen weapon is marked as the player's
    /// and shown, and other weapon objects are not hidden here.
    /// </summary>
    public void UpdateWeapon(int weaponIndex) { // called by editor, for testing weapon functionality
        GetComponent<AttackAnimationEventReciever>().weapon = weapons[weaponIndex];

        GetComponent<AttackAnimationEventReciever>().weapon.SetIsPlayer(true);
        weapons[weaponIndex].gameObject.SetActive(true);
    }

    public void FiringJoyStickControl() {
    }

    /// <summary>
    /// Re-enables the NavMeshAgent, which OnClimb also toggles, and the capsule collider.
    /// </summary>
    public void TurnOnPlayerProperties() {
        GetComponent<NavMeshAgent>().enabled=true;
        GetComponent<CapsuleCollider>().enabled=true;
    }

    void Start()
    {
        // Levels up to 4 start with no firing stick or gun, and from Constants.superMoveTutorial
        // on both are shown; the second test runs later, so it wins if both hold.
        if (Constants.Selected_Level <= 4) {
            firingJoystick.gameObject.SetActive(false);
            gun.SetActive(false);
        }

        if (Constants.Selected_Level >=Constants.superMoveTutorial) {
            firingJoystick.gameObject.SetActive(true);
            gun.SetActive(true);
        }

        // A GameObject tagged PullPushSound must exist, or GetComponent is called on null and
        // Start stops before the later references are cached.
        pull_sink = GameObject.FindGameObjectWithTag("PullPushSound").GetComponent<AudioSource>();
        _characterController = GetComponent<CharacterController>();  // component refrence
        // Camera.main must exist; CommonMovementMethod turns stick input through this transform.
        _mainCameraTransform = Camera.main.GetComponent<Transform>();
        _transformCache = GetComponent<Transform>();
        _playerTransform = transform;
        
    }

    void Update()
    {
        // Attacks and death freeze all input handling, including firing and the animator speed
        // values, until an end handler clears isAttacking.
        if (isAttacking || isDead) {
            return;
        }
        x_axis = CnInputManager.GetAxis("Horizontal");
        y_axis = CnInputManager.GetAxis("Vertical");
       float  firingJoyX = CnInputManager.GetAxis("FiringX");
        float firingJoyY =  CnInputManager.GetAxis("FiringY");
        
        // An exactly centred firing stick hides the gun, mutes firing and leaves the fire
        // animation; a stick slightly off centre skips this and is handled by the dead-zone test
        // below.
        if (firingJoyX == 0 && firingJoyY == 0) {
            if (hasFireThrower) {
                gun.SetActive(false);
            }
            else {
                gun.SetActive(false);
            }
            
            Constants.isGunStraight = false;
            firingSound.mute = true;
            playerAnim.SetBool("fire", false);
        }

        // Camera follow is switched on each frame and switched off again in the ground branch when
        // the player is below runThreshold, so it stays on only while running.
        CameraFollowObject.State = Follow.ObjecState.ENABLED;
        if (playerHasGun) {
            FiringJoyStickControl();
        }
        // JamJoystick blocks walking only; the firing stick is still read and can still turn the
        // player.
        if (JamJoystick) {
            x_axis = y_axis = 0;
        }
        // Both axes must be under 0.2 for the stick to count as released: (0.1, 0.15) releases,
        // while (0.1, 0.3) fires.
        if (Mathf.Abs(firingJoyX) < 0.2f && Mathf.Abs(firingJoyY) < 0.2f) {
             firingJoyX = 0 ;
             firingJoyY = 0;
             isFiring = false;
                Constants.playerHasGun = false;
                Constants.is_playerFiring = false;
                 isLock = false;
                 // Stopped only if throwing had started, so stopFire is not called on every idle
                 // frame.
                 if (isThrowingFire) {
                     isThrowingFire = false;
                     fireThrower.stopFire();
                 }

                // On bat levels the bat is hidden while firing and shown again on release;
                // isInfiringState makes each switch happen once.
                if (Constants.Selected_Level >=Constants.batLevel && Constants.isInfiringState) {
                    Constants.isInfiringState = false;
                    bat.SetActive(true);
                }

                if (hasFireThrower) {
                    fireGun.SetActive(false);
                }
                else {
                    gun.SetActive(false);
                }
        }
        else { // firing
               // The Animator's fire bool marks the first firing frame; only then is the weapon
               // matching hasFireThrower shown and the spear button hidden.
               if (!playerAnim.GetBool("fire")) {
                   if (hasFireThrower) {
                       fireGun.SetActive(true);
                   }
                   else {
                       gun.SetActive(true);
                   }
                   
                   spearButton.SetActive(false);
                    playerAnim.SetBool("fire",true);
               }

               if (Constants.Selected_Level >=Constants.batLevel && !Constants.isInfiringState) {
                   Constants.isInfiringState = true;
                   bat.SetActive(false);
               }
               Constants.is_playerFiring = true;
                // The fire thrower skips Delay; for the gun it runs once per press, and isLock is
                // reset on release.
                if (!isLock && !hasFireThrower) {
                    isLock = true;
                    fireController.Delay();
                 }
              
            // After that, fire throwing or bullet firing is called on each frame the stick stays
            // out of the dead zone.
            if (hasFireThrower) {
                isThrowingFire = true;
                fireThrower.throwFire();
            }
            else {
                fireController.fireBullets();
            }
                
            // Setting Constants.playerHasGun here makes the code below use the firing stick as
            // this frame's facing direction.
            Constants.playerHasGun = true;
                isFiring = true;
                if (Constants.Selected_Level == 6) {
                    Constants.gunFireRotateTutorial = 1;
                }
        }

        // Movement dead zone: input under 0.2 on both axes is zeroed unless lerp_stop is set, and
        // input that passes is copied into x_prev and y_prev.
        if (Mathf.Abs(x_axis) < 0.2f && Mathf.Abs(y_axis) < 0.2f && !lerp_stop) {
            x_axis = 0;
            y_axis = 0;
        }
        else {
            x_prev = x_axis;
            y_prev = y_axis;
        }

        Vector3 firingJoyMovement = new Vector3(firingJoyX, 0, firingJoyY);
        
        //no lerp for player's movement joystick
        Vector3 inputMovement = new Vector3(x_axis, 0, y_axis);

        // On the ground the character only turns toward the stick; hanging instead routes the
        // vertical axis to ladder or pipe animations.
        if (!Constants.isHangingWithObject) {
            // While firing, the firing stick, not the movement stick, sets the facing direction.
            if (!Constants.playerHasGun) {
                    CommonMovementMethod(inputMovement);
                
            }
            else{
                if(Constants.gunFireTutorial !=2)
                    Constants.gunFireTutorial = 2;
                CommonMovementMethod(firingJoyMovement);
            }

            // The first tutorial's black screen goes away on the first frame with movement input;
            // an object named Tutorial must exist then.
            if (Constants.isBlackScreenTutorial1) {
                if (x_axis != 0 || y_axis != 0) {
                    GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(false);
                    Constants.isBlackScreenTutorial1 = false;
                }
            }

            // Running is judged from the movement stick alone, even while firing turns the player;
            // below the threshold footsteps stop and the camera stops following.
            if (inputMovement.magnitude > runThreshold) {
                playerAnim.SetInteger("State" , 1);
            } else {
                footsteps.Stop();
                playerAnim.SetInteger("State" , 0);
                CameraFollowObject.State = Follow.ObjecState.DISABLED;
            }
            if (interval % 10 == 0) {
                float val = Mathf.Abs(inputMovement.z) > Mathf.Abs(inputMovement.x) ? Mathf.Abs(inputMovement.z) : Mathf.Abs(inputMovement.x);
                // Speed is the stick's length; lengths under 0.4 count as standing, then the value
                // is scaled by 6 and eased. Example: stick (0.3, 0.4) has length 0.5, giving a
                // target of 3, which becomes prev_Value 3 at lerpFactor 1.
                val = (Mathf.Sqrt((inputMovement.z*inputMovement.z) + (inputMovement.x*inputMovement.x)));
                if (val > 0 && val < 0.4f) {
                    val = 0;
                }
                prev_Value = Mathf.Lerp(prev_Value,val*6,lerpFactor);
                if (!Constants.inTruck) {

                    // The 5.9 cap applies to Translate only, since diagonal input can reach about
                    // 1.41 × 6 ≈ 8.5; the truck walk value is sent uncapped.
                    if (prev_Value > 5.9f) {
                        prev_Value = 5.9f;
                    }

                    // Translate is left unchanged while the player is dizzy.
                    if (!Constants.isPlayerDizzy) {
                        playerAnim.SetFloat("Translate", prev_Value);
                    }

                }
                else {
                    playerAnim.SetFloat("walkInTruck", prev_Value);
                }
            }
        }
        else if(Constants.isladder){
            if (interval % 10 == 0) {
                // Ladder: zero or small upward input (0 to under 0.2) freezes all position and
                // rotation, then clears only the Y freeze so vertical motion stays possible; any
                // other value, including every downward one, frees position and keeps only
                // rotation frozen.
                float val = y_axis;
                if (val >= 0 && val < 0.2f) {
                    val = 0;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                    gameObject.GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionY;
                }
                else {
                    
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                }

                // On the ladder tutorial level, downward input reaches the Animator as 0.
                if (Constants.Selected_Level == Constants.ladderTutorialLevel) {
                    if (val < 0) {
                        val = 0;
                    }
                }
                // Animator climb speed is the vertical axis times 6; for example, 0.5 gives 3.
                playerAnim.SetFloat("MoveWithLadder", val * 6);
            }
        }
        else if(Constants.isPipeClimb){
            if (interval % 10 == 0) {
                float val = y_axis;
                // Pipe: zero or small upward input holds position unless Constants.isClimbingDown
                // is set, in which case the body stays free; other values free position.
                if (val >= 0 && val < 0.2f) {
                    val = 0;
                    if (Constants.isClimbingDown) {
                        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                    }
                    else {
                        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                    }
                
                  
                }
                else {
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                }
                if (Constants.Selected_Level == Constants.pipeTutorialLevel) {
                    if (val < 0) {
                        val = 0;
                    }
                }

                // Climb-tree tutorial: step 1 allows only upward climbing and step 2 only downward
                // while tutorialScripts.isLion is false; any other case holds the body and sends 0
                // to the Animator.
                if (Constants.Selected_Level == Constants.climbTreeLevel && PreferenceManager.getClimbTutorial() == 0) {
                    if (tutorialScripts.climbStep == 1 && val >= 0) {
                        playerAnim.SetFloat("MoveWithPipes", val * 6);
                    }
                    else if (tutorialScripts.climbStep == 2 && val <= 0 && !tutorialScripts.isLion) {
                        playerAnim.SetFloat("MoveWithPipes", val * 6);
                    }
                    else {
                        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
                        playerAnim.SetFloat("MoveWithPipes", val * 0);
                    }
                }
                else {
                    playerAnim.SetFloat("MoveWithPipes", val * 6);
                }
                
            }
        }
    }

    int interval;


    /// <summary>
    /// Treats a 2D input (x, y) as ground movement (x, 0, y) and turns the player toward it.
    /// </summary>
    private void MoveWithEvent(Vector3 inputMovement) {
        Vector3 movement = new Vector3(inputMovement.x, 0, inputMovement.y);
        CommonMovementMethod(movement);
    }

    /// <summary>
    /// Rotates input by the camera, flattens it to y = 0 so camera pitch does not tilt it, and
    /// normalizes it so only direction matters; a zero input stays zero, and RotateCoroutine then
    /// ends at once.
    /// </summary>
    private void CommonMovementMethod(Vector3 movement)
    {
        // Get movement direction based on Camera position (movement controlls follow onscreen Camera direction)
        movement = _mainCameraTransform.TransformDirection(movement);

        movement.y = 0;

        // Changes movement but still has a magnitude of 1
        movement.Normalize();

        // Rotate the direction movement is going to be faced
        FaceDirection(movement);
    }

    /// <summary>
    /// Turns toward dir frame by frame until the forward vector is close to it; dir is compared
    /// with the unit forward vector, so it must be unit length for the stop test to be reachable.
    /// </summary>
    public IEnumerator FireRotation(Vector3 dir) {
        Quaternion lookRotation = Quaternion.LookRotation(dir);
        Vector3 remaining;
        do {
                _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED);
                yield return null;
                remaining = dir - _playerTransform.forward;
        } while (remaining.sqrMagnitude > 0.2f);
    }
    /// <summary>
    /// Stopping by name before starting by name keeps one rotation running, with the newest target
    /// replacing the old; this works only because the coroutine is started with its string name.
    /// </summary>
    public void FaceDirection(Vector3 direction)
    {
        StopCoroutine("RotateCoroutine");
        StartCoroutine("RotateCoroutine",direction);
    }

    private IEnumerator RotateCoroutine(Vector3 direction)
    {
        if (direction == Vector3.zero)
            yield break;
		
        Quaternion lookRotation = Quaternion.LookRotation(direction);
        Vector3 lookAngles = lookRotation.eulerAngles;
        Vector3 remaining;
        do
        {
           
            // The yaw offset is Rotation_offset while firing outside sneak mode, and
            // joyStickOffset otherwise; it is re-applied each frame, so a change to isFiring
            // mid-turn takes effect.
            if (!ifSneakMode && isFiring) {
                lookRotation.eulerAngles = new Vector3(lookAngles.x,lookAngles.y + Rotation_offset,lookAngles.z);
            }
            else {
                lookRotation.eulerAngles = new Vector3(lookAngles.x,lookAngles.y + joyStickOffset,lookAngles.z);
            }
           
            _playerTransform.rotation = Quaternion.Lerp(_playerTransform.rotation, lookRotation, ROTATE_SPEED);;
            yield return null;
            // Stops once the gap between the target and current forward vectors has squared length
            // 0.2 or less, about 26 degrees; with ROTATE_SPEED 2 the first step lands exactly, so
            // the loop ends after one frame.
            remaining = lookRotation * Vector3.forward - _playerTransform.forward;
        } while (remaining.sqrMagnitude > 0.2f);
    }


    /// <summary>
    /// Equips the candy stick and plays attack type 3 with Update blocked; EnableButtons ends the
    /// attack after one second, while the super move button stays off until EnableSuperMove
    /// finishes about ten seconds later.
    /// </summary>
    public void OnSuperMoveStart() {
        int componentIdx = (int)AttackAnimationEventReciever.playerComponents.candyStick;
        GetComponent<AttackAnimationEventReciever>().enableComponent(componentIdx);
        
        GetComponent<AttackAnimationEventReciever>().weapon =
            GetComponent<AttackAnimationEventReciever>().playerHandComponents[componentIdx].GetComponent<WeaponCollisionCheck>();
        
        // Needs an object named Tutorial in the scene.
        GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(false);
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType" , 3);
        Invoke("EnableButtons",1f);
        if (ComboButton.activeSelf == true)
        {
            ComboButton.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        if (PunchButton.activeSelf == true)
        {
            PunchButton.GetComponentInChildren<BoxCollider>().enabled = false;
        }
        SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = false;
        StartCoroutine(EnableSuperMove());
        // EnableButtons turns the joystick back on; HandAnim is not shown again here.
        playerjoystick.enabled = false;
        HandAnim.SetActive(false);
        superMoveSound.Play();
    }

    /// <summary>
    /// Ends the super move, then re-enables whichever of the combo and punch buttons are active.
    /// </summary>
    public void EnableButtons() {
        OnSuperMoveEnd();
        if (ComboButton.activeSelf == true)
        {
            ComboButton.GetComponentInChildren<BoxCollider>().enabled = true;
        }
        if (PunchButton.activeSelf == true)
        {
            PunchButton.GetComponentInChildren<BoxCollider>().enabled = true;
        }
        if (playerjoystick.gameObject.activeSelf == true) {
            playerjoystick.enabled = true;
        }
    }

    /// <summary>
    /// Clears the attacking state so Update resumes, zeroes AttackVal, and turns the joystick and
    /// this component back on.
    /// </summary>
    public void OnSuperMoveEnd() {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal" , 0f);
        playerjoystick.enabled = true; 
        GetComponent<Controller3DExample>().enabled = true;
    }

    /// <summary>
    /// Runs one second after OnPull. It clears the pull flag and, if the sink is held, snaps the
    /// sink onto the BrokenSink object and frees its position with rotation still frozen, then
    /// throws it two seconds later via OnSinkPullEnd.
    /// </summary>
    public void OnSinkPullStart() {
        OnPullEnd();
         if (is_sink_in_hand == true)
        {
            sinktohide.transform.parent = GameObject.FindGameObjectWithTag("BrokenSink").transform;
            sinktohide.transform.localPosition = Vector3.zero;
            sinktohide.transform.localRotation = Quaternion.identity;
            sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            sinktohide.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
            Invoke("OnSinkPullEnd" , 2);
        }
    }
    /// <summary>
    /// Timeline with the sink in hand: the pull trigger and sound at 0 s, OnSinkPullStart at 1 s,
    /// and OnSinkPullEnd at 3 s.
    /// </summary>
    public void OnPull()
    {  
        playerAnim.SetTrigger("Pull");
        Constants.PullButtonPressed = true;
        if (is_sink_in_hand == true)
        {
            pull_sink.Play();
        }
        Invoke("OnSinkPullStart" , 1f);
    }
    /// <summary>
    /// Holds Constants.PushButtonPressed true for two seconds.
    /// </summary>
    public void OnPush()
    {
        playerAnim.SetTrigger("Push");
        Constants.PushButtonPressed = true;
        Invoke(nameof(OnPushEnd),2f);
    }
    public void OnPushEnd() {
        Constants.PushButtonPressed = false;
    }
    public void OnPullEnd() {
        Constants.PullButtonPressed = false;
    }

    /// <summary>
    /// Lifts the player 0.5 units over 3 seconds with the agent and joystick off; climbforward then
    /// turns toward ClimbDownPoint and moves there.
    /// </summary>
    public void OnClimb() {
        GetComponent<NavMeshAgent>().enabled = false ; 
        playerjoystick.enabled = false;
        playerAnim.SetTrigger("Climb");
        LeanTween.moveLocalY(this.gameObject, this.gameObject.transform.localPosition.y + 0.5f, 3f); 
        StartCoroutine(climbforward());
    }

    /// <summary>
    /// Waits out the 3-second lift, turns to ClimbDownPoint's yaw in 0.5 s, then starts a 1 s move
    /// to it; the agent and joystick come back at the start of that move, not after it.
    /// </summary>
    public IEnumerator climbforward() {
        yield return new WaitForSeconds(3);
        LeanTween.rotateY(gameObject, ClimbDownPoint.rotation.eulerAngles.y,0.5f);
        yield return new WaitForSeconds(0.5f);
        LeanTween.move(gameObject, ClimbDownPoint.position, 1f);
        GetComponent<NavMeshAgent>().enabled = true;
        playerjoystick.enabled = true;
    }

    public void OnWrench() 
   {
        playerAnim.SetTrigger("Wrench");
    }

    /// <summary>
    /// Filing starts only inside the door trigger while cuts remain; otherwise the press is
    /// ignored.
    /// </summary>
    public void OnFile()
    {
        if (Constants.InDoorCollider == true && Constants.FileCutRemains > 0)
        {
            playerAnim.SetTrigger("File");
        }
    }

    public void HitWithRod()

    { 
        playerAnim.SetTrigger("Rod");
    }

    /// <summary>
    /// Sets the flag, then polls it once a second; stopFireWithExtinguisher ends it by clearing the
    /// flag.
    /// </summary>
    IEnumerator decreaseExtinguisherCapacity() {
        fireExtDecreasing = true;
        while ( fireExtDecreasing) {
            yield return new WaitForSeconds(1);
        }
    }

    public void setFireExtinguisherCapacity() {
    } 

    /// <summary>
    /// Starts spraying: the extinguisher is shown, the temp collider turned on and the lock set;
    /// stopFireWithExtinguisher undoes this half a second after release.
    /// </summary>
    public void clearFireWithExtinguisher()
    {
        StartCoroutine(decreaseExtinguisherCapacity());
        playerAnim.SetFloat("IdelEmptyHandorNot", 0);
        int componentIdx = (int)AttackAnimationEventReciever.playerComponents.fire_extinguisher;
        GetComponent<AttackAnimationEventReciever>().enableComponent(componentIdx);
        playerAnim.SetBool("clearFireWithExtinguisher",true);
        temp.enabled = true;
        fireExtinguisher_lock = true;
    }

    public void stopFireWithExtinguisher() {
        fireExtDecreasing = false;
        fireExtinguisher_lock = false;
        // The delay lets a new press, which sets the lock again, cancel the pending stop.
        Invoke("stopFire",0.5f);

    }

    /// <summary>
    /// Turns the collider, extinguisher and animation off only if spraying was not restarted during
    /// the delay.
    /// </summary>
    void stopFire() {
        if (!fireExtinguisher_lock) {
            temp.enabled = false;
            eventReceiver.disable_fire_exting_E();
            playerAnim.SetBool("clearFireWithExtinguisher",false);
            eventReceiver.disable_fire_exting_E();
        }
    }

    /// <summary>
    /// Shows the hose and starts its animation; stopping is split between stopFireWithHose and the
    /// event receiver.
    /// </summary>
    public void clearFireWithHose()
    {
       playerAnim.SetFloat("IdelEmptyHandorNot", 0);
            int componentIdx = (int)AttackAnimationEventReciever.playerComponents.hose;
            GetComponent<AttackAnimationEventReciever>().enableComponent(componentIdx);
        playerAnim.SetBool("clearFireWithHose", true);
    }

    public void stopFireWithHose() {
       //stop fire logic added on EventReceiver.cs
        playerAnim.SetBool("clearFireWithHose", false);
        eventReceiver.disable_fire_hose_E();
    }

    public void OnJump()
    {
        playerAnim.SetTrigger("Jump");
    }

    public void HitWithHammer()
    {
        playerAnim.SetTrigger("Hammer");
    }

    /// <summary>
    /// Plays the code-entry animation and clears JamJoystick after 5 seconds; it does not set
    /// JamJoystick itself, so movement is blocked only if it was already set, for example by
    /// StopPlayerAnim.
    /// </summary>
    public void StartHacking()
    {
        playerAnim.SetTrigger("enterdoorcode");
        StartCoroutine(StopHacking() );
    }

    IEnumerator StopHacking() {
        yield return new WaitForSeconds(5);
        JamJoystick = false;
    }
    /// <summary>
    /// With a door set, plays the code-entry animation; 3 seconds later the door's Rigidbody is
    /// freed and the door's own AudioSource, which it must have, is played.
    /// </summary>
    public void OnDoorUnlocked()
    {
        if (DoorToUnlock != null)
        {
            StartCoroutine(DoorUnlocked(DoorToUnlock.gameObject));
            playerAnim.SetTrigger("enterdoorcode");
        }
    }

    IEnumerator DoorUnlocked(GameObject DoorToUnlocK)
    { 
        yield return new WaitForSeconds(3);

        // On the key tutorial level, each unlock advances the tutorial step counter by one.
        if (Constants.Selected_Level == Constants.KeyTutorialLevel) {
            Constants.tutorialIncremental++;
        }
        DoorToUnlocK.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        unloack_door_sound = DoorToUnlocK.GetComponent<AudioSource>();
        unloack_door_sound.Play();
        Constants.firsttimedoorunlocked =  true;

        JamJoystick = false;
    }

     public void OnSinkPullEnd()
    {
        sinktohide.GetComponent<Collider>().isTrigger = false;
        sinktohide.transform.parent = null;
        sinktohide.GetComponent<Rigidbody>().AddForce(transform.forward * 2000);
        sinktohide.GetComponent<Rigidbody>().useGravity = true; 
        is_sink_in_hand = false;
    }

    /// <summary>
    /// True from an attack start handler until its end handler; while true, Update returns at once,
    /// so the player neither turns nor fires.
    /// </summary>
    public bool isAttacking = false;
  
    /// <summary>
    /// While true, movement stick input is zeroed each frame; StopPlayerAnim and WinAnim set it,
    /// and ReLivePlayerAnim, StopHacking and DoorUnlocked clear it.
    /// </summary>
    public bool JamJoystick;
    /// <summary>
    /// Equips the hammer and starts attack type 0; nothing happens if playerAnim is not set.
    /// </summary>
    public void OnAtackStart() {
	
        if(playerAnim){
           playerAnim.SetFloat("IdelEmptyHandorNot" , 1f);
              int componentIdx = (int)AttackAnimationEventReciever.playerComponents.hammer;
            GetComponent<AttackAnimationEventReciever>().enableComponent(componentIdx);
        isAttacking = true;
        UpdateAttackStateMachine();
         playerAnim.SetInteger("AttackType",0);

      
        }
    }
    
   
    /// <summary>
    /// Counts the tap and, if Constants.AttackEnabled allows it, plays attack type 5 and resets the
    /// count.
    /// </summary>
    public void OnStabAtackStart() {
        no_of_taps = no_of_taps + 1;
        if (Constants.AttackEnabled) {
            int rand = 0;
            
           isAttacking = true;
        UpdateAttackStateMachine();
            rand = 5;

            playerAnim.SetInteger("AttackType" , rand); 
            no_of_taps = 0;
        }
    }

    /// <summary>
    /// Runs only when the KillEnemyRange under the animator has an enemy in range; that enemy is
    /// killed by strangling and attack type 6 plays.
    /// </summary>
    public void OnStrangleAtackStart() {
        if (playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().EnemyInKillRange != null) {
             isAttacking = true;
            UpdateAttackStateMachine();
            playerAnim.SetInteger("AttackType", 6);
            playerAnim.gameObject.GetComponentInChildren<KillEnemyRange>().KillEnemy(KillEnemyRange.STRANGLED);
        }
    }

    public void OnKickAtackStart() {
       isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType", 1);
    }

    /// <summary>
    /// Each end handler mirrors its start: setting isAttacking false releases Update, and AttackVal
    /// returns to 0.
    /// </summary>
    public void OnKickAtackEnd() {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal",0);
    }

    public void OnAtackEnd() {
       isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal" , 0);
    }
    public void OnStrangleAtackEnd() {
       isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal" , 0);
    }

    /// <summary>
    /// Defence also uses the attack state (type 2), so it likewise pauses Update until
    /// OnDownDefenseEnd.
    /// </summary>
    public void OnDownDefenseStart() {
        isAttacking = true;
        UpdateAttackStateMachine();
        playerAnim.SetInteger("AttackType" , 2);
    }
    public void OnDownDefenseEnd() {
        isAttacking = false;
        UpdateAttackStateMachine();
        playerAnim.SetFloat("AttackVal" , 0);
    }

    /// <summary>
    /// Integer Random.Range excludes 100 and gives 0..99; values 51..99 (49 in 100) return kick 1,
    /// and the other 51 return 4.
    /// </summary>
    public int RandomKick() {
        if (Random.Range(0, 100) > 50) {
            return 1;
        }
        else {
            return 4;
        }
    }

    /// <summary>
    /// Counts val from 0 to 100 inclusive, 101 waits of 0.1 s, so the super move button comes back
    /// about 10.1 s after use, provided it is still active and has a collider.
    /// </summary>
    IEnumerator EnableSuperMove() {
        int val = 0;
        float totalValue = 1f;
        while (val <= 100) {
            totalValue -= 0.01f;
            val++;
            yield return new WaitForSeconds(0.1f);
        }

        if (SuperMoveButton != null) {
            if (SuperMoveButton.activeSelf) {
                if (SuperMoveButton.GetComponentInChildren<BoxCollider>() != null) {
                    SuperMoveButton.GetComponentInChildren<BoxCollider>().enabled = true;
                }
            }
            
        }
    }

     /// <summary>
     /// Copies isAttacking to the Animator's Attacking bool; every attack start and end calls this
     /// right after changing the flag.
     /// </summary>
     void UpdateAttackStateMachine()
     {
        Debug.Log("playerAnim.GetFloat('AttackVal'): " + playerAnim.GetFloat("AttackVal"));
         playerAnim.SetBool("Attacking", isAttacking);

     }

     /// <summary>
     /// Blocks movement and drops the walk blend to 0 at once, instead of waiting for Update to
     /// ease it.
     /// </summary>
     public void StopPlayerAnim() {
         JamJoystick = true;
         playerAnim.SetFloat("Translate", 0);
     }

     public void WinAnim() {
         JamJoystick = true;
         playerAnim.SetTrigger("playerVictory");
     }

     public void ReLivePlayerAnim() {
         JamJoystick = false;
     }

   

    /// <summary>
    /// Picks idle variant 1..3 (Random.Range excludes 4) without repeating the previous one: a
    /// repeat is moved on as 1→2, 2→3, 3→1, so lastAnim 2 and a roll of 2 gives 3. The value
    /// returns to 0 after 0.4 s, so the Animator sees a brief pulse.
    /// </summary>
    public void ChangeIdelAnim() {
        int rand = Random.Range(1, 4);
        if (lastAnim != rand) {
            lastAnim = rand;
        }
        else {
            if (rand == 1) {
                rand++;

            }
            else if (rand == 2) {
                rand++;
            }else if(rand == 3) {
                rand = 1;
            }

            lastAnim = rand;
        }

        playerAnim.SetInteger("idleAnim", rand);
        Invoke("Reset", 0.4f);
    }

    public void Reset() {
        playerAnim.SetInteger("idleAnim", 0);
    }

    /// <summary>
    /// Plays a new idle variant after 0.6 s.
    /// </summary>
    public void ChangeAnimDelay() {
        Invoke("ChangeIdelAnim", 0.6f);
    }

    /// <summary>
    /// Releases a charged throw only if spears remain: it stops the power build-up, plays the tree
    /// or ground throw, then refreshes the level's buttons and the spear count.
    /// </summary>
    public void ThrowSpearEnable() {
        if (CutTreeAndSpearController.TOTAL_SPEARS > 0) {
            SpearThrow.increaseSpearPower = false;
            if (Constants.isHangingWithObject) {
                playerAnim.SetTrigger("spearThrowTree");
            }
            else {
                playerAnim.SetTrigger("SpearThrow");
            }

            buttonController.UpdateButton(Constants.Selected_Level);
            spearUpdate.UpdateSpearValue();
        }
        
    }

    /// <summary>
    /// While the torch is in use, lowers it for another tool once; isUsingOtherComponent keeps
    /// repeated calls from re-triggering, and disableTorchModule does the same while also hiding
    /// the torch object.
    /// </summary>
    public void DisableTorchAnim(){
        if (Constants.isTourchUsing)
        {
            if (!Constants.isUsingOtherComponent)
            {
                Constants.isUsingOtherComponent = true;
                playerAnim.SetBool("isHoldingTourch" , false); 
            }
        }
    }
    
    public void disableTorchModule() {
        if (Constants.isTourchUsing) {
            if (!Constants.isUsingOtherComponent) {
                Torch.SetActive(false);
                Constants.isUsingOtherComponent = true;
                playerAnim.SetBool("isHoldingTourch" , false); 
            }
        }
     
    }
    
    /// <summary>
    /// Raises the torch again and clears isUsingOtherComponent; EnableTorchAnim does the same
    /// without showing the Torch object.
    /// </summary>
    public void enableTorchModule(){
        if (Constants.isTourchUsing)
        {
            Constants.isUsingOtherComponent = false;
            playerAnim.SetBool("isHoldingTourch" , true);  
            Torch.SetActive(true);
        }
        
    }

    public void EnableTorchAnim() {
        if (Constants.isTourchUsing) {
            Constants.isUsingOtherComponent = false;
            playerAnim.SetBool("isHoldingTourch" , true); 
        }
    }

    public void ThrowSpearDisable() {
        
    }

    /// <summary>
    /// With spears left, plays the ready pose, hides the firing stick, starts the spear power
    /// build-up and creates the spear; ThrowSpearEnable completes the throw.
    /// </summary>
    public void GetReadyToThrowSpear() {
        if(CutTreeAndSpearController.TOTAL_SPEARS>0){
        if (Constants.isHangingWithObject) {
            playerAnim.SetTrigger("SpearThrowReadyTree");
        }
        else {
            playerAnim.SetTrigger("readyToThrowSpear");

        }
        
        firingJoystick.SetActive(false);
        SpearThrow.increaseSpearPower = true;
        spearThrow.GenerateSpear();
        }
    }
}
