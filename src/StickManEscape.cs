/*
 * Drives the player's side of an escape level by reacting to trigger colliders by their tag:
 * pickups, hints, checkpoints, locked doors, alarm lights, fences and level-specific props. It
 * also runs the coroutines those triggers start, such as the walk to the central point and win
 * camera, the camera turn at doors, the teleport, the jail relocation and the climb-tutorial lion
 * camera. State is shared through static Constants flags and counters (startWalking,
 * tutorialIncremental, CardEquiped, KeyEquipped and others) and through instance flags such as
 * lerpCoBool, isWinCam, isAlarmSoundPlaying and hintLock. Order matters in one place:
 * walkCentrePoint loops until a later OnTriggerEnter on the EscapeCentralPoint tag clears
 * Constants.startWalking.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class StickManEscape : MonoBehaviour
{
    /// <summary>
    /// Gates the win sequence in OnTriggerEnter. Only walkCentrePoint sets it to false, after the
    /// level is completed, so later checkpoint entries cannot restart the walk; the lion and dizzy
    /// branches leave it true.
    /// </summary>
    public bool firsttime = true;
    public AudioSource unconsiousSFX;
    public GameObject camTarget;
    public GameObject cam;
    public GameObject camReset;
    public GameObject showPlayer;
    public NewGuidingArrow guidingArrow;
    public PointTowardsTree pointTowardsTree;
    /// <summary>
    /// When true, touching the escape checkpoint counts as a win only once
    /// Constants.enemieskilledinSession has reached Constants.totalEnemies; when false, any
    /// checkpoint touch counts.
    /// </summary>
    public bool KillAllthenEscape = false;
    public TextMesh HealthPowerUp;

    public GameObject SecondCamera;

    public GameObject Level2playerJailPos;
    public GameObject Level2JailCameraPos;
    public GameObject Strangling_button;
    public GameObject BribeButton;
    public GameObject BribedEnemy;
    public SkinnedMeshRenderer PLayerMesh;
    public Material policemanmat;
    public AudioSource alarm_sound, alarm_sound2;
    public AudioClip CollectSound , alarmSound, alarmSound2, ComputerOffSound;
    public TextMesh EquipedText;
    public GameObject HolyEffect;
    public AnimateTweenUsingPositionArray EquipPanel;
    public TextMesh text;
    public HintsSerialActivation CurrentHint;
    /// <summary>
    /// Read and then cleared by cam_tutorial and ResumeGame, so each true value enables the
    /// CameraTutorial script at most once.
    /// </summary>
    bool CameraTutorial;
    public HudScript NewHud;

    public GameObject AttackButton;

    public GameObject Bat;

    public GameObject knife;

    public GameObject BatButton;

    public GameObject KeyButton;
    public GameObject lightoffEffect;

    public Transform finalcheckpointposition;
    public GameObject FadeIn;
    public GameObject EscapeCheckPoint;
    public TextMesh finalroom;
    public GameObject CylinderIcon;
    public GameObject TimeBombIcon;

    public AnimateTweenUsingPositionArray SearchLightDetailPanel;
    public AnimateTweenUsingPositionArray PasswordPanel;

    public bool level_complete_all_enemies_killed = false;

    public Controller3DExample player_controller;
    public AudioSource hohoSound;
    public GameObject cinematics;

    public Animator playerAnimator;
    public AudioClip tarzenSound;
    /// <summary>
    /// Debounce for the AxeTutorial hint counter: set on the first hint, cleared by ReleaseLock one
    /// second later, so hint triggers within that second add only one step.
    /// </summary>
    private bool hintLock = false;
    public bool isWinCam = false;

    /// <summary>
    /// Set true by playSoundForAlarm only when alarm_sound is assigned, and cleared after its 7
    /// second wait; the trigger handlers check it so they don't restart the alarm while it is
    /// running.
    /// </summary>
    private bool isAlarmSoundPlaying;

    /// <summary>
    /// Runs as a coroutine. Enables the cinematics object on level 1 and resets
    /// Constants.tutorialIncremental to 0, so the tutorial steps counted by hint, checkpoint and
    /// door triggers start from zero each time the level loads.
    /// </summary>
    IEnumerator Start()
    {
        if (Constants.Selected_Level == 1)
        {
            cinematics.SetActive(true);
        }
        Constants.tutorialIncremental = 0;

        if (level_complete_all_enemies_killed)
        {
        }
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Invoked by name one second after an AxeTutorial hint, reopening hintLock for the next hint.
    /// </summary>
    private void ReleaseLock()
    {
        hintLock = false;
    }

    /// <summary>
    /// Polls once per second and, as soon as the session kill count reaches the level total, stops
    /// the player animation on Controller3DExample and ends. While fewer enemies are dead it keeps
    /// waiting.
    /// </summary>
    IEnumerator level_complete_on_enemies_killed()
    {
        while (true)
        {
            if (Constants.enemieskilledinSession >= Constants.totalEnemies)
            {
                GetComponent<Controller3DExample>().StopPlayerAnim();
                break;
            }
            else
            {
                yield return new WaitForSeconds(1.0f);
            }
        }
    }

    /// <summary>
    /// Plays a one-shot on the AudioSource of this same GameObject. A null clip is skipped without
    /// error, so unassigned clips such as ComputerOffSound stay silent.
    /// </summary>
    void playSound(AudioClip sound)
    {
        if (sound != null)
        {
            gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Leaving a Tile clears the standing flag and detaches the player from any parent transform.
    /// Leaving a LockedDoor clears lerpCoBool, which ends lerpCoroutine's camera turn on its next
    /// pass, and drops the door reference from the controller.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Tile"))
        {
            Constants.StandingOnTiles = false;
            transform.parent = null;
        }

        if (collision.gameObject.tag.Equals("LockedDoor"))
        {
            lerpCoBool = false;
            player_controller.DoorToUnlock = null;
        }
    }

    /// <summary>
    /// Loop flag shared by lerpCoroutine and RotateCamToBack; clearing it from outside stops either
    /// loop at its next check. lerpCoroutine sets it back to true when it ends so the next door can
    /// turn the camera again.
    /// </summary>
    private bool lerpCoBool = true;
    /// <summary>
    /// Gates lerpCoroutine; the shown code only ever sets it to true.
    /// </summary>
    private bool lockBool = true;

    /// <summary>
    /// Turns the CameraPivot's yaw toward -90, which eulerAngles reports as 270, until it lands
    /// between 269 and 271. LerpAngle takes the shortest way round, and with t = Time.deltaTime
    /// each frame covers that fraction of what remains, so the turn eases out. For example, from 0
    /// at 60 fps the first frame gives about -1.5, which reads as 358.5: it passes the &gt;= 269
    /// check but not &lt;= 271, so the loop continues.
    /// </summary>
    IEnumerator lerpCoroutine()
    {
        if (lockBool)
        {
            GameObject objCam = GameObject.FindGameObjectWithTag("CameraPivot");
            while (lerpCoBool)
            {
                Vector3 rot = objCam.transform.eulerAngles;
                rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, -90.0f, Time.deltaTime), rot.z);
                objCam.transform.eulerAngles = rot;
                if (objCam.transform.eulerAngles.y >= 269)
                {
                    if (objCam.transform.eulerAngles.y <= 271)
                    {
                        lerpCoBool = false;
                    }
                }
                yield return new WaitForEndOfFrame();
            }
            // Restores the flag after the loop, whether it ended by reaching the angle or because
            // OnTriggerExit cleared it.
            lerpCoBool = true;
        }
    }

    /// <summary>
    /// Zooms the main camera's field of view toward 27 and stops once it drops below 28. For
    /// example, from 60 with deltaTime 0.02, the first step gives 60 - 33 * 0.02 = 59.34. The loop
    /// also ends as soon as WinCamera clears isWinCam, so the zoom can stop early if the pivot turn
    /// finishes first.
    /// </summary>
    public IEnumerator WinCamera_lerp()
    {
        GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
        Camera cam = obj.GetComponent<Camera>();
        yield return new WaitForEndOfFrame();
        while (isWinCam)
        {
            cam.fieldOfView = Mathf.Lerp(cam.fieldOfView, 27.0f, (Time.deltaTime));
            if (cam.fieldOfView < 28)
            {
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// Turns the CameraPivot's yaw toward 180 and stops inside the 179 to 181 window. Clearing
    /// isWinCam ends this loop and WinCamera_lerp's. The flag is then set back to true, so any zoom
    /// still waiting to check it keeps running.
    /// </summary>
    public IEnumerator WinCamera()
    {
        GameObject objCam = GameObject.FindGameObjectWithTag("CameraPivot");
        yield return new WaitForEndOfFrame();
        while (isWinCam)
        {
            Vector3 rot = objCam.transform.eulerAngles;
            rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, 180.0f, Time.deltaTime ), rot.z);
            objCam.transform.eulerAngles = rot;
            if (objCam.transform.eulerAngles.y >= 179)
            {
                if (objCam.transform.eulerAngles.y <= 181)
                {
                    isWinCam = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        isWinCam = true;    
    }

    /// <summary>
    /// Replaces hohoSound's clip with tarzenSound before playing it, so whatever clip was assigned
    /// there is never heard after this call.
    /// </summary>
    public void missionCompleteSound()
    {
        int randomNumber = UnityEngine.Random.Range(1, 3);
        hohoSound.clip = tarzenSound;
        hohoSound.Play();
    }

    /// <summary>
    /// Starts the level-complete walk. It sets startWalking, disables the controller so input
    /// cannot steer, and sets the Translate animator float to 3. Once a second it re-aims the
    /// player at the central point object; it moves no transform itself. The loop ends only when
    /// OnTriggerEnter meets the EscapeCentralPoint tag and clears startWalking. After that it stops
    /// the walk animation and plays the win animation, sound, camera turn and zoom, marks firsttime
    /// false and tells the HUD the level is complete.
    /// </summary>
    IEnumerator walkCentrePoint()
    {
       
        Constants.startWalking = true;
        gameObject.GetComponent<Controller3DExample>().enabled = false;
        gameObject.GetComponent<Animator>().SetFloat("Translate", 3.0f);
        yield return new WaitForSeconds(0.5f);
        GameObject arrow = GameObject.FindGameObjectWithTag("arrow");
        // The arrow lookup can return null when nothing carries the tag, so it is only hidden if
        // found.
        if (arrow)
        {
            arrow.SetActive(false);
        }

        GameObject centre = GameObject.FindGameObjectWithTag(Constants.EscapeCentralPoint);

        while (Constants.startWalking)
        {
            gameObject.transform.LookAt(centre.transform.position);
           
            yield return new WaitForSeconds(1.0f);
        }
        GameObject gun = GameObject.FindGameObjectWithTag("playerGun");
        if (gun)
        {
            gun.SetActive(false);
        }
        gameObject.GetComponent<Animator>().SetFloat("Translate", 0.0f);
        // Runs after a 0.1 second delay, by method name.
        Invoke("missionCompleteSound",0.1f);
        GetComponent<Controller3DExample>().WinAnim();
        isWinCam = true;
        StartCoroutine(WinCamera());
        StartCoroutine(WinCamera_lerp());
        firsttime = false;
        NewHud.lvlComplete();
        yield return new WaitForSeconds(2);   
    }

    /// <summary>
    /// Each tag is tested in its own if rather than an else-if chain, so the order of the blocks
    /// sets the order of side effects. The win block further down runs for any collider that set
    /// playWinning in the checkpoint blocks above it.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {


        // Climb tutorial steps must come in order: treeTop only advances step 1 to 2 and treeJump
        // only 2 to 3, so touching them out of order does nothing.
        if (Constants.Selected_Level == Constants.climbTreeLevel && PreferenceManager.getClimbTutorial() == 0)
        {
            if (collision.gameObject.tag == "treeTop" && tutorialScripts.climbStep == 1)
            {
                tutorialScripts.climbStep = 2;
            }
            if (collision.gameObject.tag == "treeJump" && tutorialScripts.climbStep == 2)
            {
                tutorialScripts.climbStep = 3;
            }
        }



        // Set only by the escape checkpoint blocks below and used by the win block after them.
        bool playWinning = false;

        if (KillAllthenEscape)
        {
            if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT))
            {
                if (Constants.enemieskilledinSession >= Constants.totalEnemies)
                {
                    playWinning = true;
                }
            }
        }
        else
        {
            if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT))
            {
                // On the fight and fire-extinguisher tutorial levels, reaching the checkpoint also
                // advances their tutorial counters, unless the preference shows that tutorial as
                // finished.
                if (Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() != 1)
                {
                    Constants.tutorialIncremental++;
                }
                if (Constants.Selected_Level == 3 && PreferenceManager.GetFireExtinguisherTutorial() != 1)
                {
                    Constants.fireExtinguisherTutorial++;
                }
                playWinning = true;
            }
        }

        // Ends the loop in walkCentrePoint; the player finishes the walk once it reaches the
        // central point's trigger.
        if (collision.gameObject.tag.Equals(Constants.EscapeCentralPoint))
        {
            Constants.startWalking = false;
        }

        // Retagging and disabling the box collider make the hacking spot fire once. The player is
        // turned to face it, but the saved x and z angles are put back, so only the yaw changes
        // and the body doesn't tilt toward the target's height.
        if (collision.gameObject.tag.Equals("hacking"))
        {
            collision.gameObject.tag = "Untagged";
            GetComponent<Controller3DExample>().JamJoystick = true;
            GetComponent<Controller3DExample>().StartHacking();
            collision.gameObject.GetComponent<BoxCollider>().enabled = false;
            Vector3 currentRotation = this.gameObject.transform.eulerAngles;
            gameObject.transform.LookAt(collision.gameObject.transform.position);
            this.gameObject.transform.eulerAngles = new Vector3(currentRotation.x, this.gameObject.transform.eulerAngles.y, currentRotation.z);
        }

        if (collision.gameObject.tag.Equals("LockedDoor"))
        {

            // On the key tutorial level the first door touch advances the tutorial and sets
            // keyTutorialLock; the Key pickup later clears it and advances once more.
            if (Constants.Selected_Level == Constants.KeyTutorialLevel)
            {
                if (!Constants.keyTutorialLock)
                {
                    Constants.keyTutorialLock = true;
                    Constants.tutorialIncremental++;
                }
            }
            StartCoroutine(lerpCoroutine());
            // Retagging keeps a repeat entry from starting the door sequence again. DoorToUnlock
            // is assigned in this same call, before DelayDoorOpen runs 0.1 s later.
            collision.gameObject.tag = "Untagged";
            Invoke("DelayDoorOpen", 0.1f);
            player_controller.DoorToUnlock = collision.gameObject;
        }


        // All three conditions are needed: a checkpoint win, the sequence not yet run, and no walk
        // already in progress, so touching the checkpoint again during the walk doesn't start a
        // second one.
        if (playWinning && firsttime && !Constants.startWalking)
        {
            if (PreferenceManager.getClimbTutorial() == 0 && Constants.Selected_Level == Constants.climbTreeLevel)
            {
                ShowLion();
            }
         
                else if (Constants.Selected_Level == Constants.dizzyLevel)
             {
                // Disabling the checkpoint's collider keeps the dizzy branch from firing again,
                // because firsttime is left true here.
                collision.gameObject.GetComponent<Collider>().enabled = false;
                playerAnimator.SetTrigger("getDizzy");
                unconsiousSFX.Play();
                NewHud.lvlComplete();
            }
            else
            {
               StartCoroutine(walkCentrePoint());
            }
        }
        

        // A hint can advance several counters at once, depending on the level: the axe count
        // (debounced), the general tutorial count for levels 0 and 1, the ladder or pipe count,
        // the super move count and, on level 0, tutorial_state as well.
        if (collision.gameObject.tag.Equals("Hint"))
        {
            if (Constants.Selected_Level == Constants.AxeTutorial)
            {
                if (!hintLock)
                {
                    hintLock = true;
                    Constants.AxeTutorialInc++;
                    Invoke("ReleaseLock", 1f);
                }
            }


            if (Constants.Selected_Level <= 1)
            {
                Constants.tutorialIncremental++;
            }
            if (Constants.Selected_Level == Constants.pipeTutorialLevel || Constants.Selected_Level == Constants.ladderTutorialLevel)
            {
                Constants.ladderPipeIncremental++;
            }

            if (Constants.Selected_Level == Constants.superMoveTutorial)
            {
                
                Constants.tutorialIncremental++;

                // Because Start reset the counter to 0, the first hint on this level makes it 1.
                // If the super move tutorial isn't finished, the joystick is jammed, the animation
                // is stopped and the supermoveColliders object is hidden.
                if (Constants.tutorialIncremental == 1)
                {
                    bool superMoveTuturial = false;
                    if (PreferenceManager.getSuperMovetutorial() != 1)
                    {
                        superMoveTuturial = true;
                        GetComponent<Controller3DExample>().JamJoystick = true;
                        gameObject.GetComponent<Animator>().SetFloat("Translate", 0.0f);
                    }
                    GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().pingTutorial = true;
                    GameObject.FindGameObjectWithTag("superMoveObj").GetComponent<supermoveintroduction>().isTutorial = superMoveTuturial;

                    if (superMoveTuturial)
                    {
                        GameObject.FindGameObjectWithTag("supermoveColliders").SetActive(false);
                        superMoveTuturial = false;
                    }
                }
            }

            if (Constants.Selected_Level == 0)
            {
                Constants.tutorial_state += 1;
            }

          
            // Heals only at 95 or below; for example, health 96 gets no bonus. The floating "+5"
            // text starts only when it isn't already showing. It tweens up to local y 6000 in one
            // second, and HideCashText then resets and hides it.
            if (gameObject.GetComponent<HealthController>().health <= 95)
            {
                NewHud.onHealthPicked(5);
                if (!HealthPowerUp.gameObject.activeSelf)
                {
                    HealthPowerUp.text = "Health    +5";
                    HealthPowerUp.gameObject.SetActive(true);
                    LeanTween.moveLocalY(HealthPowerUp.gameObject, 6000, 1f).setOnComplete(HideCashText);
                }
            }
            // Logged before currentHintnumber is incremented, hence the + 1. For example, on level
            // 2 with currentHintnumber 0 the event reads "Mission2:CheckPoint1".
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mission" + Constants.Selected_Level + ":" + "CheckPoint" + (CurrentHint.currentHintnumber + 1));
            finalroom.text = Constants.finalroom.ToString();
            Constants.ColorChangedVariable = true;
            playSound(CollectSound);
            EquipedText.text = Constants.ResolveTextSize(collision.GetComponent<HintDesc>().desc, 25);
            collision.GetComponent<HintDesc>().IsAcTive = false;
            // The HintDesc is marked inactive and its object disabled, so each hint is collected
            // once.
            collision.gameObject.SetActive(false);
            if (collision.GetComponent<HintDesc>().ShoutIconHint)
            {
                // Removing all constraints on the maindoor1 rigidbody lets physics move that door.
                GameObject.FindGameObjectWithTag("maindoor1").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            }
            CurrentHint.currentHintnumber++;

            if (collision.GetComponent<HintDesc>().EnemyKillTutorial1)
            {
                // These tutorials are started by name through Invoke after a short delay, so they
                // run after this trigger callback has returned.
                Invoke("EnemyKillTutorial1", 0.01f);
            }

            if (collision.GetComponent<HintDesc>().JumpHint)
            {
                Invoke("JumpTutorial", 0.01f);
            }
        }

        if (collision.gameObject.tag.Equals("gift"))
        {
            playSound(CollectSound);
            // Every pickup below follows the same pattern: collect sound, a HolyEffect spawned 0.5
            // units above the item, and the item deactivated.
            GameObject g = (GameObject) Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);

        }

        if (collision.gameObject.tag.Equals("Key"))
        {
            // keyTutorialLock is only set by a LockedDoor on the key tutorial level, so only a key
            // picked up after that door completes this tutorial step.
            if (Constants.keyTutorialLock)
            {
                Constants.isKeyEquipped = true;
                Constants.keyTutorialLock = false;
                Constants.tutorialIncremental++;
            }

            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            KeyButton.SetActive(true);
            Constants.KeyEquipped = true;
        }

        if (collision.gameObject.tag.Equals("FirstAid"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
        }
        if (collision.gameObject.tag.Equals("FoodItem"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
        }
        // A wrong key shows the same key button as a real one; only Constants.KeyEquipped, false
        // here, tells them apart.
        if (collision.gameObject.tag.Equals("WrongKey"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            KeyButton.SetActive(true);
            Constants.KeyEquipped = false;
        }
        if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_Bat_Prop))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            // Switches the controller's weapon and swaps the knife and attack button for the bat
            // button.
            GetComponent<Controller3DExample>().UpdateWeapon(1);
            knife.SetActive(false);
            BatButton.SetActive(true);
            AttackButton.SetActive(false);

        }

        if (collision.gameObject.tag.Equals("TelePortThing"))
        {

            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            StartCoroutine(TeleportFunction());
        }

        // Stores 26 through PreferenceManager.setEscapeLevel, then completes the level at once,
        // without the walk or the win camera.
        if(collision.gameObject.tag.Equals("GameComplete"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            PreferenceManager.setEscapeLevel(26);
            NewHud.lvlComplete();
        }



        if (collision.gameObject.tag.Equals("Lever"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            // Only the lever's collider is disabled, so the lever stays visible while it tilts 20
            // degrees on X over one second.
            collision.gameObject.GetComponent<Collider>().enabled = false;
            LeanTween.rotateX(collision.gameObject, 20, 1);
            StartCoroutine(Remove_Dragon_Fire());
        }

        if (collision.gameObject.tag.Equals("Gun"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            EscapeCheckPoint.SetActive(true);
        }

        if (collision.gameObject.tag.Equals("CCTVLight"))
        {
          
            // alarm_sound2 plays only while no alarm cycle is running. The collider stays enabled,
            // so every entry sets all tagged enemies chasing again, with runThreshold 50 and
            // weapon hitDamage 5.
            if (!isAlarmSoundPlaying)
            {
                alarm_sound2.Play();
                StartCoroutine(playSoundForAlarm());
            }
            GameObject[] GOs = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
            if (GOs != null && GOs.Length > 0)
            {
                for (int i = 0; i < GOs.Length; i++)
                {
                    GOs[i].GetComponent<AIController>().runThreshold = 50;
                    GOs[i].GetComponent<AIController>().isNeedToChase = true;
                    GOs[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5;
                }
            }
        }
        if (collision.gameObject.tag.Equals("LaserFence"))
        {

            // Without a card, each entry applies 110 damage and sounds the alarm. With a card, the
            // fence's blinking, mesh and light are switched off; its collider stays on, so with a
            // card later entries just repeat the switch-off.
            if (!Constants.CardEquiped)
            {
                GetComponent<HealthController>().getHitWithDamage(110, 0, true);

                if (alarmSound2 != null)
                {
                    gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
                }

                if (!isAlarmSoundPlaying)
                {
                    StartCoroutine(playSoundForAlarm());
                }
            }
            else
            {
                collision.gameObject.GetComponent<DoneLaserBlinking>().enabled = false;
                collision.gameObject.GetComponent<MeshRenderer>().enabled = false;
                collision.gameObject.GetComponent<Light>().enabled = false;
            }
        }

        if (collision.gameObject.tag.Equals("InfraRedLight"))
        {

            Debug.Log("Collide with  Infra red Light");
        }

        if (collision.gameObject.tag.Equals("ElectricFence"))
        {
            // Applies the same 110 damage as the laser fence, but no card or uniform bypasses it.
            GetComponent<HealthController>().getHitWithDamage(110, 0, true);
        }

        if (collision.gameObject.tag.Equals("SniperLight"))
        {
            if (alarmSound2 != null)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
            }

            if (!isAlarmSoundPlaying)
            {
                StartCoroutine(playSoundForAlarm());
            }
            GameObject[] GOs = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
            if (GOs != null && GOs.Length > 0)
            {
                for (int i = 0; i < GOs.Length; i++)
                {
                    GOs[i].GetComponent<AIController>().runThreshold = 50;
                    GOs[i].GetComponent<AIController>().isNeedToChase = true;
                    GOs[i].GetComponent<AttackAnimationEventReciever>().weapon.hitDamage = 5;
                }
            }
        }

        // Fires once, because its own collider is disabled. It also moves EquipPanel to position
        // 1, then SearchLightFunctionality shows the detail panel and pauses.
        if (collision.gameObject.tag.Equals("SearchLight"))
        {
            if (alarmSound2 != null)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(alarmSound2);
            }
            if (!isAlarmSoundPlaying)
            {
                StartCoroutine(playSoundForAlarm());
            }
            StartCoroutine(SearchLightFunctionality());
            EquipPanel.MoveToPostion(1);
            collision.GetComponent<Collider>().enabled = false;
        }

        // The computer room trigger stays active, so every entry shows PasswordPanel again and
        // schedules another pause.
        if (collision.gameObject.tag.Equals("ComputerRoom"))
        {
            playSound(ComputerOffSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            PasswordPanel.MoveToPostion(0, false, 0);
            StartCoroutine(PauseGame());

        }

        // Sets the same CardEquiped flag as LaserCard, so wearing the uniform also lets the player
        // through laser fences. It sets every tagged enemy's runThreshold to 0 and clears its
        // lineofsight.
        if (collision.gameObject.tag.Equals("Uniform"))
        {
            playSound(CollectSound);
            collision.gameObject.SetActive(false);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            PLayerMesh.material = policemanmat;
            Constants.CardEquiped = true;
           
                GameObject[] GOs = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
                if (GOs != null && GOs.Length > 0)
                {
                    for (int i = 0; i < GOs.Length; i++)
                    {
                        GOs[i].GetComponent<AIController>().runThreshold = 0;
                        GOs[i].GetComponent<AIController>().isNeedToChase = true;
                        GOs[i].GetComponent<AIController>().lineofsight = null;
                    }
                }
           

        }
        if (collision.gameObject.tag.Equals("LaserCard"))
        {
            playSound(CollectSound);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            collision.gameObject.SetActive(false);
            Constants.CardEquiped = true;
        }

        if (collision.gameObject.tag.Equals("GasCylinder"))
        {
            playSound(CollectSound);
            collision.gameObject.SetActive(false);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            // The gas cylinder and time bomb pickups only reveal their HUD icons here.
            CylinderIcon.SetActive(true);

        }

        if (collision.gameObject.tag.Equals("TimeBomb"))
        {
            playSound(CollectSound);
            collision.gameObject.SetActive(false);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            TimeBombIcon.SetActive(true);

        }

        if (collision.gameObject.tag.Equals("Knife"))
        {
            playSound(CollectSound);
            collision.gameObject.SetActive(false);
            GameObject g = (GameObject)Instantiate(HolyEffect, new Vector3(collision.transform.position.x, collision.transform.position.y + 0.5f, collision.transform.position.z), Quaternion.identity);
            knife.SetActive(true);

        }
    }



    /// <summary>
    /// Disables the joystick first, so the player stops during the one second before the detail
    /// panel slides in. The pause comes one second after that.
    /// </summary>
    IEnumerator SearchLightFunctionality()
    {
        FindObjectOfType<CNJoystick>().Disable();
        yield return new WaitForSeconds(1f);
        SearchLightDetailPanel.MoveToPostion(0);
        StartCoroutine(PauseGame());
    }

    /// <summary>
    /// Plays the Drink trigger, waits 2 s, then fades. The NavMeshAgent is disabled before the
    /// position is set because an enabled agent keeps control of the transform's position. It is
    /// re-enabled 3 s later.
    /// </summary>
    IEnumerator TeleportFunction()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Drink");
        yield return new WaitForSeconds(2f);
        FadeIn.SetActive(true);
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        gameObject.transform.position = finalcheckpointposition.position;
        yield return new WaitForSeconds(3f);
        gameObject.GetComponent<NavMeshAgent>().enabled = true;

    }

    /// <summary>
    /// Marks the alarm as playing for 7 seconds; callers check the flag so triggers in that window
    /// don't start overlapping cycles. If alarm_sound is unassigned, the flag is never set.
    /// </summary>
    IEnumerator playSoundForAlarm()
    {
        if (alarm_sound != null)
        {
            alarm_sound.Play();
            isAlarmSoundPlaying = true;
        }
        yield return new WaitForSeconds(7f);
        isAlarmSoundPlaying = false;
    }


    /// <summary>
    /// Runs 0.1 s after a LockedDoor entry, by name. It jams the joystick and asks the controller
    /// to open the door set in DoorToUnlock.
    /// </summary>
    void DelayDoorOpen()
    {
        GetComponent<Controller3DExample>().JamJoystick = true;
        GetComponent<Controller3DExample>().OnDoorUnlocked();
    }


    /// <summary>
    /// Waits one second before Methods.pauseGame, so the panel moves its callers started just
    /// before can begin first.
    /// </summary>
    IEnumerator PauseGame()
    {
        yield return new WaitForSeconds(1f);
        Methods.pauseGame();
    }

    void cam_tutorial()
    {
        if (CameraTutorial)
        {
            GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled = true;
        }
        CameraTutorial = false;
    }

    /// <summary>
    /// Run by name from a hint whose HintDesc has EnemyKillTutorial1 set; it forwards to the
    /// tutorialScripts on the CameraTutorial object.
    /// </summary>
    void EnemyKillTutorial1()
    {
        GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().EnemyKillTutorial1();
    }
    void JumpTutorial()
    {
    }


    /// <summary>
    /// Moves EquipPanel back to position 1, resumes the game and, if CameraTutorial is set, enables
    /// the camera tutorial once.
    /// </summary>
    void ResumeGame()
    {
        EquipPanel.MoveToPostion(1,false,0);
        Methods.resumeGame();
        if (CameraTutorial)
        {
            GameObject.FindGameObjectWithTag("CameraTutorial").GetComponent<tutorialScripts>().enabled = true;
        }
        CameraTutorial = false;
    }

    /// <summary>
    /// Sets runThreshold on every enemy found with the enemy tag to the given value.
    /// </summary>
    void updateEnemiesThreshould(int damage)
    {
        GameObject[] GOs = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        if (GOs != null && GOs.Length > 0)
        {
            for (int i = 0; i < GOs.Length; i++)
            {
                GOs[i].GetComponent<AIController>().runThreshold = damage;
            }
        }

    }


    /// <summary>
    /// Hides the detail panel, resumes the game and alerts every enemy. Twelve seconds later it
    /// moves the player's parent to the jail point and zeroes the player's local position and
    /// rotation, so the player sits exactly on the parent. It then resets the arrow, follow and
    /// camera offsets, shows the bribe button and swaps the enemies for BribedEnemy. The enemy
    /// array is captured before the wait, so only enemies found then are deactivated.
    /// </summary>
    IEnumerator OnDetailScreenContinue()
    {

        Strangling_button.SetActive(false);
        SearchLightDetailPanel.MoveToPostion(1);
        Methods.resumeGame();
        GameObject[] GOs = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        if (GOs != null && GOs.Length > 0)
        {
            for (int i = 0; i < GOs.Length; i++)
            {
                GOs[i].GetComponent<AIController>().isNeedToChase = true;
                GOs[i].GetComponent<AIController>().isAlert = true;
            }
        }

        yield return new WaitForSeconds(12);
        FadeIn.SetActive(true);
        // The agent stays disabled across the move and comes back one second later, after the fade
        // has started.
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        gameObject.transform.parent.transform.position = Level2playerJailPos.transform.position;

        gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        gameObject.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

        FindObjectOfType<NewGuidingArrow>().transform.localPosition = new Vector3(0.18f, 1.9f, 0.0f);
        FindObjectOfType<Follow>().transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);

        FindObjectOfType<CameraFollowExample>().transform.localPosition = Level2JailCameraPos.transform.localPosition;
        BribeButton.SetActive(true);
        if (GOs != null && GOs.Length > 0)
        {
            for (int i = 0; i < GOs.Length; i++)
            {
                GOs[i].SetActive(false);
            }
        }
        BribedEnemy.SetActive(true);

        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<NavMeshAgent>().enabled = true;




    }

    void hideKey()
    {

    }

    /// <summary>
    /// Shows the second camera for 2 s before and 2 s after clearing the fire.
    /// FindGameObjectsWithTag returns only active objects, so fire that is inactive at that moment
    /// is left alone.
    /// </summary>
    IEnumerator Remove_Dragon_Fire()
    {
        SecondCamera.SetActive(true);
        yield return new WaitForSeconds(2f);
        GameObject[] gos = GameObject.FindGameObjectsWithTag("DragonFire");
        foreach (GameObject Go in gos)
        {
            Go.SetActive(false);
        }
        yield return new WaitForSeconds(2f);
        SecondCamera.SetActive(false);
    }

    /// <summary>
    /// Called when the "+5" tween completes. It puts the text back at its start position so the
    /// next pickup's tween starts from the same place, and hides it.
    /// </summary>
    private void HideCashText()
    {
        this.HealthPowerUp.gameObject.transform.localPosition = new Vector3(-43.9f, 5616f, 9.82f);
        this.HealthPowerUp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Saves the camera's current pose into camReset before Follow is disabled, so CamReset can
    /// bring the camera back to where play left it.
    /// </summary>
    public void ShowLion()
    {
          tutorialScripts.isLionSeen = true;
          cam.GetComponent<Follow>().enabled = false;
          camReset.transform.position = cam.gameObject.transform.position;
          camReset.transform.rotation = cam.gameObject.transform.rotation;
        Delay();
    }

    void Delay()
    {
      cam.GetComponent<Follow>().enabled = false;
       ShowLionCameraMove();
    }

    public void ShowLionCameraMove()
    {
        // Moves the camera toward camTarget over 6 seconds; CamReset is invoked 2 seconds in to
        // start the return move and the turn.
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.position, "time", 6));
        Invoke("CamReset", 2f);
    }

    public void CamReset()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 3));
        StartCoroutine(RotateCamToBack());
    }

    /// <summary>
    /// Turns the camera's yaw toward 180 until it is inside 179 to 181, using the shared lerpCoBool
    /// flag. Unlike lerpCoroutine, it leaves the flag false when it finishes. One second later it
    /// swaps the guiding arrow for the tree pointer and gives the camera back to Follow.
    /// </summary>
    IEnumerator RotateCamToBack()
    {
        lerpCoBool = true;
        lockBool = true;
        while (lerpCoBool)
        {
            Vector3 rot = cam.transform.eulerAngles;
            rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, 180.0f, Time.deltaTime), rot.z);
            cam.transform.eulerAngles = rot;
            if (cam.transform.eulerAngles.y >= 179)
            {
                if (cam.transform.eulerAngles.y <= 181)
                {
                    lerpCoBool = false;
                }
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        guidingArrow.enabled = false;
        pointTowardsTree.enabled = true;
        cam.GetComponent<Follow>().enabled = true;
    }
}
