/*
 * Runs the game's tutorials as chains of coroutines. OnEnable reads the selected level and a saved
 * completion flag, then starts at most one chain. Each step in a chain shows hints, messages or
 * buttons, then polls every frame until a static counter or flag in Constants or in this class
 * moves past a threshold, and then starts the next step. Input is held back by disabling the
 * joystick component, hiding the joystick object, jamming the player controller or turning the
 * controller off for a while. The movement, climbing, hunting and fight chains end by saving a
 * PreferenceManager flag, which OnEnable reads to skip that tutorial on later runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class tutorialScripts : MonoBehaviour {
    // Tutorial
    public GameObject fightTutorial1, fightTutorial2;

	/// <summary>
	/// Static, so other scripts can set it without a reference to this component. ClimbUp waits
	/// until it is true before giving the climb prompt.
	/// </summary>
	public static bool isLionSeen;

    public GameObject level2LionCome;
    public GameObject climbCollider;
    public GameObject gunCollider;
    public GameObject ladderButtonHand;
    public GameObject climbButtonHand;
    public GameObject KeyArrows, DoorArrows;
    public Camera cam;
    public GameObject SuperMoveButton, SuperMoveHand;
    public GameObject HandFightButton, HandFightHand;
    public GameObject KickFightButton, KickFightHand;
    public GameObject EnemyPointer, Player;
    public GameObject PropSciFiGun, GuiObject;
    public GameObject FireExtinguisherHand, AttackButton;
    public GameObject GolfCartHand, GolfCartbtn;
    // Tutorial
    public GameObject JoystickTutorial,JoystickTutorial_right, JoystickTutorial_left, CameraMovementTutorial, AttackTutorial;
    public Text TutorialMsg;
    public GameObject Joystick,Camera;
    /// <summary>
    /// Not read by any method here.
    /// </summary>
    public bool tutorialCompleted;
    public CameraFollowExample CameraMovement;
    bool ispushtutorialCompleted = false;
    public GameObject playerArrow, CameraForcedPath;
    public HudScript_old Hud;
    public GameObject Enemy1;
    public GameObject JumpTut, JumpButton;
    public CameraFollowExample camFollow;
    public GameObject fireTutorialCollider, useKeyHand;
    public GameObject blackScreen;
    /// <summary>
    /// Only assigned in OnEnable's level 1 branch. endTutorial uses it, so the movement chain
    /// depends on that branch having run and on an object named InteriorOnOff existing in the
    /// scene.
    /// </summary>
    InteriorOnOff interiorOnOff;
    public GameObject truck, truckEndPoint;
    public GameObject gunFireHand, gunFireRotateHand, rotateAround;
    public GameObject sneakModeHand;
    public NewGuidingArrow guidingArrow;
    public PointTowardsTree pointTowardsTree;
    public GameObject climbHand,climbJumpHand;
    /// <summary>
    /// Static step number for the tree-climbing chain, advanced elsewhere. Each wait checks
    /// equality with its own step, so a wait ends on any change of value, not only on the next
    /// number.
    /// </summary>
    public static int climbStep=0;
    public GameObject climbDownHand, climbDownButton;
    public GameObject spearButton, spearButtonHand;
    /// <summary>
    /// Static step number for the hunt. StartHunt continues as soon as it becomes nonzero.
    /// </summary>
    public static int huntSteps = 0;
    GameObject LastEnemy;
    float rotationY;
    /// <summary>
    /// Set true by ShowLionCOme while the lion is in play and false once the lions are destroyed.
    /// ClimbDown waits on it before allowing the climb down.
    /// </summary>
    public static bool isLion = true;
    /// <summary>
    /// Cart guide: shows the cart hand until Constants.is_inCart is true, then sets the shared
    /// counter to 1, hides the cart and fight buttons, blinks the player arrow and hands over to
    /// joyStickTutorialForCart.
    /// </summary>
    IEnumerator startguideForCart()
    {
        // Deactivating and then reactivating in one step makes Unity call OnDisable and then
        // OnEnable on the HUD's active scripts, and leaves the HUD visible.
        Hud.hudItems.SetActive(false);
        Hud.hudItems.SetActive(true);
        GolfCartHand.SetActive(true);
        while (!Constants.is_inCart)
        {
            yield return new WaitForEndOfFrame();
        }
        // Assigning the counter directly means moveRight_cart's later wait for 2 always starts
        // from 1, whatever value the counter had before.
        Constants.tutorialIncremental = 1;
        GolfCartbtn.SetActive(false);
        GolfCartHand.SetActive(false);
        SuperMoveButton.SetActive(false);
        AttackButton.SetActive(false);
        Joystick.GetComponent<CNJoystick>().Disable();
        yield return new WaitForSeconds(0.1f);
        TutorialMsg.text = "Follow Arrow on your head to move forward.";
        // Two blink cycles of 0.5 s off and 0.5 s on, so the arrow blinks for about 2 s before the
        // joystick prompt appears.
        int counter = 2;
        while (counter>0)
        {
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;
        }
        joyStickTutorialForCart();
    }
    /// <summary>
    /// First step of the level 1 movement chain. It logs Step1, hides every action button and
    /// disables joystick input, blinks the player arrow for about 2 s, then calls JoyStickTutorial,
    /// which enables the joystick again.
    /// </summary>
    IEnumerator Wait_Blinker()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step1");
        SuperMoveButton.SetActive(false);
        AttackButton.SetActive(false);
        KickFightButton.SetActive(false);
        HandFightButton.SetActive(false);
        Joystick.GetComponent<CNJoystick>().Disable();
        yield return new WaitForSeconds(0.1f);
        int counter = 2;
        while (counter > 0)
        {
            playerArrow.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerArrow.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            counter--;
        }
        JoyStickTutorial();
    }
    /// <summary>
    /// Turns camera follow and the forced camera path on, locks the joystick and starts
    /// SecondRotation. SecondRotation turns camera follow off again straight away.
    /// </summary>
    void rotationMovement()
    {
        camFollow.enabled = true;
        CameraForcedPath.SetActive(true);
       
        Joystick.GetComponent<CNJoystick>().Disable();
        StartCoroutine(SecondRotation());
    }
    /// <summary>
    /// Last step of the movement chain. It clears the overlays, waits 0.5 s, gives the joystick
    /// back and switches the interior on through interiorOnOff. It saves the movement flag before
    /// the final wait, so the tutorial counts as done even if the counter never reaches 3.
    /// </summary>
    IEnumerator endTutorial()
    {
        blackScreen.SetActive(false);
        CameraMovementTutorial.SetActive(false);
        CameraForcedPath.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        Joystick.GetComponent<CNJoystick>().Enable();
        TutorialMsg.text = "Just move towards escape point.";
        interiorOnOff.InteriorOn();
        JoystickTutorial_right.SetActive(false);
        PreferenceManager.setMovementtutorial();
        while (Constants.tutorialIncremental < 3)
        {
            yield return new WaitForEndOfFrame();
        }
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step4");
        TutorialMsg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Only the first branch whose condition holds runs. The level 3 branch has no flag check, so
    /// it runs on every visit to level 3.
    /// </summary>
    private void OnEnable()
    {
        if (Constants.Selected_Level == 1 && PreferenceManager.getMovementtutorial() != 1)
        {
            // Camera follow stays off during the opening blink and joystick steps.
            // rotationMovement turns it back on later.
            camFollow.enabled = false;
            StartCoroutine(Wait_Blinker());
            interiorOnOff = GameObject.Find("InteriorOnOff").GetComponent<InteriorOnOff>();
           
        }
        else if (Constants.Selected_Level == Constants.climbTreeLevel && PreferenceManager.getClimbTutorial() != 1)
        {
            TutorialMsg.gameObject.SetActive(false);
            ClimbTreeTutorial();
           
        }
     
        else if (Constants.Selected_Level == 3)
        {
            // Only saves the fire extinguisher flag. It does not start FireExtinguisherTutorial.
            PreferenceManager.SetFireExtinguisherTutorial();

        }
        else if (Constants.Selected_Level == Constants.pipeTutorialLevel && PreferenceManager.getcarttutorial() != 1)
        {
            // Only saves the cart flag here. No cart or ladder coroutine is started.
            PreferenceManager.setcarttutorial();
        }
       
        else if (Constants.Selected_Level == Constants.gunTutorial && PreferenceManager.GetGunFireTutorial() != 1)
        {
            // Marks the gun tutorial as running. pickGun clears it once the gun has been picked
            // up.
            Constants.is_tutorialStarted = true;
        }
        else if (Constants.Selected_Level == 66 && PreferenceManager.GetGunRotateTutorial() != 1)
        {
        }
		else if (Constants.Selected_Level == Constants.HuntLevel && PreferenceManager.getHuntTutorial() != 1)
		{
            StartCoroutine(StartHunt());
		}
		else if (Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() != 1)
        {
            // The spear button stays hidden during the fight tutorial. StartHunt is what shows it.
            spearButton.SetActive(false);
            StartCoroutine(waitForEnemy1());
        }
    }
  
    // Update is called once per frame
    void Update() {
     
    }
    /// <summary>
    /// Waits until Constants.showTruck is set elsewhere, then shows the truck and its end point.
    /// </summary>
    IEnumerator StartTutorial3Cinematic()
    {
        while (!Constants.showTruck)
        {
            yield return new WaitForEndOfFrame();
        }

        truck.SetActive(true);
        truckEndPoint.SetActive(true);
    }
   

    /// <summary>
    /// For about one second of game time (deltaTime is added up until it reaches 1), it keeps the
    /// enemy pointer 100 local units to the left of LastEnemy's local position, keeping the
    /// pointer's own z. LastEnemy must be assigned before this starts.
    /// </summary>
    IEnumerator FirmhandOnEnemy()
    {
        EnemyPointer.SetActive(true);
        float tm = 0;

        while (tm < 1)
        {
            EnemyPointer.transform.localPosition = new Vector3(LastEnemy.transform.localPosition.x - 100,
                LastEnemy.transform.localPosition.y, EnemyPointer.transform.localPosition.z);
            tm += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Shows the attack hint and attack button and disables joystick movement, so the only input
    /// offered is the attack.
    /// </summary>
    public void EnemyKillTutorial1()
    {
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step3");
        AttackTutorial.SetActive(true);
        // Rocks the hint 5 degrees about Z over 1 s, repeating. With setUseEstimatedTime the tween
        // runs on real time, so it is not affected by Time.timeScale.
        LeanTween.rotateZ(AttackTutorial, 5,1).setLoopClamp().setUseEstimatedTime(true);
        TutorialMsg.text = "Tap on attack button to kill \n the guard.";
        JoystickTutorial.SetActive(false);
        Joystick.GetComponent<CNJoystick>().Disable();
        AttackButton.SetActive(true);
    }
    /// <summary>
    /// Cart version of the joystick prompt. Its hint bobs downward to -100 instead of up, and there
    /// is no black screen. It hands over to moveRight_cart.
    /// </summary>
    private void joyStickTutorialForCart()
    {
        JoystickTutorial.SetActive(true);
        TutorialMsg.text = "Use JoyStick to move forward.";
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        Joystick.GetComponent<CNJoystick>().Enable();

        StartCoroutine(moveRight_cart());

    }
    /// <summary>
    /// Shows the black screen and the bobbing joystick hint, enables joystick input and starts
    /// moveRight, which waits for the shared counter to reach 1.
    /// </summary>
    private void JoyStickTutorial()
    {
        Constants.isBlackScreenTutorial1 = true;
        blackScreen.SetActive(true);
        JoystickTutorial.SetActive(true);
        TutorialMsg.text = "Use JoyStick to move forward.";
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        Joystick.GetComponent<CNJoystick>().Enable();
        
        StartCoroutine(moveRight());
    
    }
 
    /// <summary>
    /// The loop body runs exactly once. It turns off camera follow, starts endTutorial and ends the
    /// coroutine.
    /// </summary>
    public IEnumerator SecondRotation()
    {
        while (true)
        {
            camFollow.enabled = false;
            StartCoroutine(endTutorial());
            yield break;
        }
    }
    /// <summary>
    /// Waits until the camera has turned far enough, then hides the camera hint and message and
    /// re-enables the joystick. It compares the quaternion's y component, not degrees: for a pure
    /// yaw, y is sin(angle/2), so 0.5 means about 60 degrees either way.
    /// </summary>
    public IEnumerator RotationTut()
    {
        
        while(true)
        {

            if (Mathf.Abs(Camera.transform.localRotation.y) > 0.5f)
            {
                CameraMovementTutorial.SetActive(false);
                Joystick.GetComponent<CNJoystick>().Enable();
                TutorialMsg.gameObject.SetActive(false);
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    /// <summary>
    /// Once the counter reaches 2, it freezes all position and rotation of the object tagged
    /// PlayerGolfCart and clears the prompt. An object with that tag must exist at that moment.
    /// </summary>
    IEnumerator moveRight_cart()
    {
        while(Constants.tutorialIncremental<2)
        {
            yield return new WaitForEndOfFrame();
        }
        GameObject.FindGameObjectWithTag("PlayerGolfCart").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        JoystickTutorial.SetActive(false);
      
        TutorialMsg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Waits for the counter to reach 1 (the forward move), logs Step2 and moves on to the
    /// right-move prompt.
    /// </summary>
    IEnumerator moveRight()
    {
        while (Constants.tutorialIncremental < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step2");
        JoystickTutorial.SetActive(false);
        StartCoroutine(moveLeft());
    }
    /// <summary>
    /// After a 1 s pause, shows the right-move hint over the black screen and waits for the counter
    /// to reach 2 before logging Step3 and starting swipe.
    /// </summary>
    IEnumerator moveLeft()
    {
        yield return new WaitForSeconds(1);
        JoystickTutorial_right.SetActive(true);
        Constants.isBlackScreenTutorial1 = true;
        blackScreen.SetActive(true);
        TutorialMsg.text = "Move JoyStick right to move right side.";
        LeanTween.moveLocalX(JoystickTutorial_right, 150, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step3");
        StartCoroutine(swipe());

    }
    /// <summary>
    /// Left-move prompt. It waits for the same counter value 2 as moveLeft, then logs Step4, hides
    /// the left hint and message, and continues into swipe.
    /// </summary>
    IEnumerator rotation()
    {
        yield return new WaitForSeconds(1);
        JoystickTutorial_left.SetActive(true);
        TutorialMsg.text = "Move JoyStick left to move left side.";
        LeanTween.moveLocalX(JoystickTutorial_left, -300, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        SingeltonBase<GAManager>.Instance.LogDesignEvent("Tutorial:Step4");
        JoystickTutorial_left.SetActive(false);
        TutorialMsg.gameObject.SetActive(false);
        StartCoroutine(swipe());

    }
   
    /// <summary>
    /// WaitForSeconds(0) only defers the rest to a later frame. It then hides the joystick object,
    /// stops the left hint and calls rotationMovement.
    /// </summary>
    IEnumerator swipe()
    {
        yield return new WaitForSeconds(0);
        Joystick.SetActive(false);

        Constants.isBlackScreenTutorial1 = true;
        blackScreen.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial_left, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        JoystickTutorial_left.SetActive(false);
        rotationMovement();
       
    }

    /// <summary>
    /// Shows the jump button and a rocking hand with its message. JumpTutorialEnd hides the hand
    /// and message but leaves the jump button visible.
    /// </summary>
    public void JumpTutorial()
    {
        LeanTween.rotateZ(JumpTut, 5, 1).setLoopClamp().setUseEstimatedTime(true);
        JumpButton.SetActive(true);
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap on Jump Button \n to Jump.";
        JumpTut.SetActive(true);
    }
    public void JumpTutorialEnd()
    {
        TutorialMsg.gameObject.SetActive(false);
        JumpTut.SetActive(false);
    }
    /// <summary>
    /// Start of the fight chain. It resets the shared counter to 0 so every later threshold (1 to
    /// 5) is counted from this point. The joystick stays jammed until sneak mode is entered.
    /// </summary>
    IEnumerator waitForEnemy1()
    {
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap on Screen for sneak mode.";
        sneakModeHand.SetActive(true);
        blackScreen.SetActive(true);
        Constants.tutorialIncremental = 0;
        // For these first 2 s the kick and hand-fight buttons can still show. They are hidden only
        // after the wait.
        yield return new WaitForSeconds(2);
        KickFightButton.SetActive(false);
        KickFightHand.SetActive(false);
        HandFightButton.SetActive(false);
        HandFightHand.SetActive(false);
        Player.GetComponent<Controller3DExample>().JamJoystick = true;
        while (Constants.sneakMode == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        TutorialMsg.gameObject.SetActive(false);
        sneakModeHand.SetActive(false);
        blackScreen.SetActive(false);
        while (Constants.tutorialIncremental<1)
        {
            yield return new WaitForEndOfFrame();
        }
        // Stops any joystick hint tween before hiding the hint, then shows the hand-fight button
        // and its hand over the black screen.
        LeanTween.cancel(JoystickTutorial);
        JoystickTutorial.SetActive(false);
        blackScreen.SetActive(true);
        HandFightButton.SetActive(true);
        HandFightHand.SetActive(true);
        fightTutorial1.SetActive(true);
        StartCoroutine(p2hitEnemy1());
    }

    /// <summary>
    /// When the counter reaches 2 (the first hit), it switches the player controller off for 2.5 s,
    /// then restores it, hides the hand-fight prompt and moves on to the second enemy.
    /// </summary>
    IEnumerator p2hitEnemy1()
    {
        yield return new WaitForSeconds(0.1f);
        while (Constants.tutorialIncremental < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().enabled = false;
        yield return new WaitForSeconds(2.5f);
        Player.GetComponent<Controller3DExample>().enabled = true;
        HandFightButton.SetActive(false);
        HandFightHand.SetActive(false);
        StartCoroutine(waitForEnemy2());
    }
  
    /// <summary>
    /// Waits 1 s and then enters the second-enemy step directly, skipping the sneak and first-hit
    /// steps.
    /// </summary>
    IEnumerator giftTutorial()
    {
        yield return new WaitForSeconds(1);
        StartCoroutine(waitForEnemy2());	
    }
    IEnumerator waitForEnemy2()
    {
		yield return new WaitForSeconds(0.1f);
       
        // Cancelling first stops a second looping tween from stacking on the same hint object.
        LeanTween.cancel(JoystickTutorial);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 3)
        {
            yield return new WaitForEndOfFrame();
        }
        LeanTween.cancel(JoystickTutorial);
        JoystickTutorial.SetActive(false);
        blackScreen.SetActive(true);
        KickFightButton.SetActive(true);
        KickFightHand.SetActive(true);
        StartCoroutine(p2hitEnemy2());
    }
   
    /// <summary>
    /// Shows the kick prompt and waits for the counter to reach 4, then hides it and starts the
    /// final walk to the checkpoint.
    /// </summary>
    IEnumerator p2hitEnemy2()
    {
        TutorialMsg.gameObject.SetActive(true);
        fightTutorial2.SetActive(true);
        TutorialMsg.text = "Tap on kick button to attack.";
        while (Constants.tutorialIncremental < 4)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(false);
        KickFightButton.SetActive(false);
        KickFightHand.SetActive(false);
        StartCoroutine(move4Checkpoint());
       
    }
    /// <summary>
    /// Bobs the joystick hint and saves the fight flag once the counter reaches 5. The hint itself
    /// is not hidden here.
    /// </summary>
    IEnumerator move4Checkpoint()
    {
        yield return new WaitForSeconds(0.1f);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        while (Constants.tutorialIncremental < 5)
        {
            yield return new WaitForEndOfFrame();
        }
        PreferenceManager.setfighttutorial();
    }
    // #region Fire Extinguisher
    IEnumerator FireExtinguisherTutorial()
    {
      
        // Turns on the fire tutorial collider and waits one frame before FirstFire starts polling
        // Constants.fireExtinguisherTutorial.
        fireTutorialCollider.SetActive(true);
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Grinches has set Factory on Fire.\n Get Fire Extinguisher.";
       
            yield return new WaitForEndOfFrame();
        

            StartCoroutine(FirstFire());
    }
    /// <summary>
    /// At stage 1, it stops the player by disabling the controller, hiding the joystick and zeroing
    /// the Animator's Translate value. The controller is off, so it would not reset that value
    /// itself.
    /// </summary>
    IEnumerator FirstFire()
    {
        while (Constants.fireExtinguisherTutorial < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().enabled = false;
        Joystick.SetActive(false);
        Player.GetComponent<Animator>().SetFloat("Translate", 0.0f);
        blackScreen.SetActive(true);
        TutorialMsg.text = "Tap Fire Extinguisher Button";
        FireExtinguisherHand.SetActive(true);
        yield return new WaitForEndOfFrame();
        StartCoroutine(FireTutorialEnds());
    }
    /// <summary>
    /// Waits for Constants.isFire, then gives control back and waits for stage 2 in
    /// FireExtinguisherTutorialCheckPoint.
    /// </summary>
    IEnumerator FireTutorialEnds()
    {
        while(!Constants.isFire)
        {
            yield return new WaitForEndOfFrame();
        }
        Player.GetComponent<Controller3DExample>().enabled = true;
        Joystick.SetActive(true);
        blackScreen.SetActive(false);
        // A single space clears the visible text while leaving the message object active.
        TutorialMsg.text = " ";
        FireExtinguisherHand.SetActive(false);
        StartCoroutine(FireExtinguisherTutorialCheckPoint());
    }
    /// <summary>
    /// At stage 2, it removes the fire collider and saves the fire extinguisher flag.
    /// </summary>
    IEnumerator FireExtinguisherTutorialCheckPoint()
    {
        while(Constants.fireExtinguisherTutorial<2)
        {
            yield return new WaitForEndOfFrame();
        }
        fireTutorialCollider.SetActive(false);
        PreferenceManager.SetFireExtinguisherTutorial();
    }

    // #region Climb Ladder
    IEnumerator wait4door()
    {
        Constants.ladderPipeIncremental = 0;

        Hud.hudItems.SetActive(false);
        Hud.hudItems.SetActive(true);
        TutorialMsg.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 1)
        {
            yield return new WaitForEndOfFrame();

        }
        // The joystick is jammed while only the climb button is offered. go2wrdKey releases it
        // once the counter reaches 2.
        Player.GetComponent<Controller3DExample>().JamJoystick = true;
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Tap on the climb button.";
        climbButtonHand.SetActive(true);
        StartCoroutine(go2wrdKey());

    }
    IEnumerator go2wrdKey()
    {
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental < 2)
        {
            yield return new WaitForEndOfFrame();

        }
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        TutorialMsg.gameObject.SetActive(false);
        climbButtonHand.SetActive(false);
        JoystickTutorial.SetActive(true);
        LeanTween.moveLocalY(JoystickTutorial, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        // The text is set before the message object is turned back on, so the old climb prompt
        // never shows again.
        TutorialMsg.text = "Move joystick upward to climb up.";
        TutorialMsg.gameObject.SetActive(true);
        StartCoroutine(openDoor());
    }

    IEnumerator openDoor()
    {
        yield return new WaitForSeconds(0.1f);
        while (Constants.ladderPipeIncremental <3)
        {
            yield return new WaitForEndOfFrame();

        }
        JoystickTutorial.SetActive(false);
        TutorialMsg.gameObject.SetActive(false);
        StartCoroutine(moveForward());
       
    }
    /// <summary>
    /// Waits 0.1 s and saves the cart flag, which OnEnable's pipe level branch checks.
    /// </summary>
    IEnumerator moveForward()
    {
        yield return new WaitForSeconds(0.1f);
       
      
        PreferenceManager.setcarttutorial();
       
    }
    // #endregion

    // #region

    IEnumerator superMoveTutorial()
    {
        // Hides the joystick and shows the super move prompt. It resets the shared counter to 0
        // and polls every 0.1 s rather than every frame until it reaches 1.
        yield return new WaitForSeconds(0.1f);
        Joystick.SetActive(false);
        SuperMoveButton.SetActive(true);
        SuperMoveHand.SetActive(true);
        Constants.tutorialIncremental = 0;
        while (Constants.tutorialIncremental < 1)
        {
            yield return new WaitForSeconds(0.1f);
        }
        Joystick.SetActive(true);
        SuperMoveHand.SetActive(false);
    }
    /// <summary>
    /// Two-stage wait on Constants.pickGun: at 1 it shows the pickup message, and at 2 it hides the
    /// message, disables the gun collider and clears the flag set in OnEnable's gun branch.
    /// </summary>
    public IEnumerator pickGun()
    {
        while (Constants.pickGun < 1)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Pickup the Gun.";
        while (Constants.pickGun < 2)
        {
            yield return new WaitForEndOfFrame();
        }
        TutorialMsg.gameObject.SetActive(false);
        gunCollider.SetActive(false);
        Constants.is_tutorialStarted = false;
        
    }
    /// <summary>
    /// Waits until Constants.gunFireTutorial leaves 0, shows the fire hint over the black screen
    /// and hands off to GunFireTutorialEnd.
    /// </summary>
    public IEnumerator UseGunTutorial()
    {
        while (Constants.gunFireTutorial == 0)
        {
            yield return new WaitForEndOfFrame();
        }
       
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Move firing button.";
        blackScreen.SetActive(true);
        gunFireHand.SetActive(true);
        LeanTween.moveLocalY(gunFireHand, -100, 1).setLoopClamp().setUseEstimatedTime(true);
        StartCoroutine(GunFireTutorialEnd());
    }
    public IEnumerator GunFireTutorialEnd()
    {
        // Ends on any value other than 1, not just 2.
        while (Constants.gunFireTutorial == 1)
        {
            yield return new WaitForEndOfFrame();
        }
      
        TutorialMsg.gameObject.SetActive(false);
        blackScreen.SetActive(false);
        gunFireHand.SetActive(false);
        PreferenceManager.SetGunFireTutorial();
    }
    /// <summary>
    /// Spins the hint hand around the rotateAround object by 1 degree per frame about world Z until
    /// gunFireRotateTutorial is nonzero. At 60 frames per second a full circle takes about 6
    /// seconds.
    /// </summary>
    public IEnumerator RotateGun()
    {
       
       
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Rotate Firing Joystick";
        blackScreen.SetActive(true);
        gunFireRotateHand.SetActive(true);
        while (Constants.gunFireRotateTutorial == 0)
        {
            gunFireRotateHand.transform.RotateAround(rotateAround.transform.position, Vector3.forward, 1f);
            yield return new WaitForEndOfFrame();
        }
       
        TutorialMsg.gameObject.SetActive(false);
        blackScreen.SetActive(false);
        gunFireRotateHand.SetActive(false);
        PreferenceManager.SetGunRotateTutorial();
    }
    // #endregion
    // #region Climbing Tree
    public void ClimbTreeTutorial()
    {
        climbCollider.SetActive(true);
        climbHand.SetActive(true);
        StartCoroutine(ClimbUp());
    }
    public IEnumerator ClimbUp()
    {
		while(!isLionSeen)
		{
			yield return new WaitForEndOfFrame();
		}
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Lion is coming towards you. Climb up the tree";
        while (climbStep == 0)
        {
            yield return new WaitForEndOfFrame();
        }

        climbHand.SetActive(false);
        TutorialMsg.gameObject.SetActive(true);

        // ClimbDown and ShowLionCOme start together. ClimbDown blocks on isLion, which
        // ShowLionCOme clears after 11 s.
        LeanTween.moveLocalY(JoystickTutorial, 100, 1).setLoopClamp().setUseEstimatedTime(true);
        JoystickTutorial.SetActive(true);
		StartCoroutine(ClimbDown());
        StartCoroutine(ShowLionCOme());
    }
    /// <summary>
    /// Shows the lion object and, after 11 s, destroys every object carrying the enemy tag, not
    /// only the lion, then clears isLion.
    /// </summary>
    public IEnumerator ShowLionCOme()
	{
		isLion = true;
		TutorialMsg.text = "Climb up Lion is coming";
        level2LionCome.SetActive(true);
		yield return new WaitForSeconds(11f);
		GameObject[] lions = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
		for (int i = 0; i < lions.Length; i++) 
		{
			Destroy (lions[i]);
		}
		isLion = false;
    }
    /// <summary>
    /// After climbStep leaves 1, it keeps the player waiting on isLion. It then shows the
    /// climb-down hand and waits for climbStep to leave 2.
    /// </summary>
    public IEnumerator ClimbDown()
    {
        while (climbStep == 1)
        {
            yield return new WaitForEndOfFrame();
        }
		TutorialMsg.text = "Hold on till Lion go away";
        JoystickTutorial.SetActive(false);
		while(isLion)
		{
			yield return new WaitForEndOfFrame();
		}

        climbDownHand.SetActive(true);
        LeanTween.moveLocalY(climbDownHand, 0, 1).setLoopClamp().setUseEstimatedTime(true);
		TutorialMsg.text = "Climb down the tree";
        while (climbStep == 2)
        {
            yield return new WaitForEndOfFrame();
        }
        StartCoroutine(JumpDownFromTree());
    }
    /// <summary>
    /// Swaps the climb-down hand for the jump hand and disables the climb collider. Once climbStep
    /// leaves 3, it saves the climb flag and resets the guide arrows.
    /// </summary>
    public IEnumerator JumpDownFromTree()
    {
        climbDownButton.SetActive(true);
        climbDownHand.SetActive(false);
        climbJumpHand.SetActive(true);
        TutorialMsg.text = "Jump from the tree";
        climbCollider.SetActive(false);

        while (climbStep == 3)
        {
            yield return new WaitForEndOfFrame();
        }
        PreferenceManager.setClimbTutorial();
        ClimbTutorialEnds();
    }
    /// <summary>
    /// Hands guidance from the tree pointer back to the regular guiding arrow and releases the
    /// joystick jam.
    /// </summary>
    public void ClimbTutorialEnds()
    {
        pointTowardsTree.enabled = false;
        guidingArrow.enabled = true;
        TutorialMsg.text = " ";
        Player.GetComponent<Controller3DExample>().JamJoystick = false;
        climbJumpHand.SetActive(false);
    }
	#region Hunting

	/// <summary>
	/// Jams the joystick and sets the spear count to 5 before showing the spear button. It waits
	/// for huntSteps to become nonzero, then saves the hunt flag and releases the joystick.
	/// </summary>
	public IEnumerator StartHunt()
	{
		Player.GetComponent<Controller3DExample>().JamJoystick = true;
        TutorialMsg.gameObject.SetActive(true);
        TutorialMsg.text = "Throw spear to Hunt";
        CutTreeAndSpearController.TOTAL_SPEARS = 5;
        PreferenceManager.SetSpear();
        spearButton.SetActive(true);
        spearButtonHand.SetActive(true);
        while (huntSteps == 0)
        {
            yield return new WaitForEndOfFrame();
        }
        spearButtonHand.SetActive(false);

        TutorialMsg.text = " ";
        PreferenceManager.setHuntTutorial();
        Player.GetComponent<Controller3DExample>().JamJoystick = false;

		// Waits one more frame before the coroutine finishes.
		yield return null;

	}
	#endregion
}
