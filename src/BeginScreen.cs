/*
 * Runs the screen shown before a mission. Four seconds after load it reveals the begin button.
 * When continue is pressed it sets global flags in Constants, slides the panel out, and either
 * starts the mission at once or first plays a camera intro. On the Constants.cannibalsIntro level
 * the camera leaves its Follow component and runs a timed chain through Invoke and coroutines:
 * ShowPlayer, Delay, ShowCavemanDance, ShowCaveAround, CamReset, RotateCamToBack, then
 * MissionStart. Both paths end the same way: they show the HUD, hide the pause button while that
 * level's tutorial is unfinished, enable enemies and start the HUD timer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BeginScreen : MonoBehaviour
{
    public GameObject beginButtonAnimate;
    public GameObject beginButton;
    public AnimateTweenUsingPositionArray BeginScreenPanal;
    public GameObject HudItems, GameItems, pauseBtn;
    public StickManSpawnManager spawnManager;
    public GameObject[] showEnemyLevels;
    public GameObject camTarget, cam, camReset;
    public HudScript hudscript;
    /// <summary>
    /// Keeps RotateCamToBack looping until the camera yaw settles near 230 degrees.
    /// </summary>
    bool lerpCoBool = true;
    bool lockBool=true;
    public int timeToComplete=60;
    private bool missionStarted;
    public GameObject showPlayer, showCannibals;
    public PlayerHealthController playerHealthController;
    private void Awake()
    {
        // Invoke finds the method by its name string, so renaming ShowBeginButton silently stops
        // the button from appearing.
        Invoke("ShowBeginButton", 4f);
    }
    public void ShowBeginButton()
    {
        beginButtonAnimate.SetActive(true);
        beginButton.SetActive(true);
    }
    public void onMissionContinuePressed()
    {
            Constants.isGameOver = true;
            Constants.isLevelComplete=false;
            // Picks the object whose name equals the selected level number as text, so level 4
            // matches an object named "4". If several match, the last one wins; if none match,
            // camTarget keeps its earlier value.
            for (int i = 0; i < showEnemyLevels.Length; i++)
            {
                
                if (showEnemyLevels[i].name == Constants.Selected_Level.ToString())
                {
                    camTarget = showEnemyLevels[i];
               
                }
            }
          
            // On the intro level the mission setup waits, because the camera chain later calls
            // MissionStart, which repeats the else branch's setup.
            if (Constants.Selected_Level == Constants.cannibalsIntro)
            {
                BeginScreenPanal.MoveToPostion(1, false);
              
                camTarget = showCannibals;
                Invoke("ShowPlayer", 1f);
              
            }
            else
            {
                missionStarted = true;
               
                Constants.isContinuePressed = true;
                BeginScreenPanal.MoveToPostion(1, false);
                HudItems.SetActive(true);
                // Each tutorial flag is compared with 1, and any other value hides the pause
                // button. Only the first matching level branch runs.
                if (Constants.Selected_Level == 1
                    && PreferenceManager.getMovementtutorial() != 1)
                {
                    pauseBtn.SetActive(false);
                }
                else if (Constants.Selected_Level == Constants.fightLevel
                    && PreferenceManager.getFighttutorial() != 1)
                {
                    pauseBtn.SetActive(false);
                }
                else if (Constants.Selected_Level == 3
                    && PreferenceManager.GetFireExtinguisherTutorial() != 1)
                {
                    pauseBtn.SetActive(false);
                }
                else if (Constants.Selected_Level == Constants.pipeTutorialLevel
                    && PreferenceManager.getcarttutorial() != 1)
                {
                    pauseBtn.SetActive(false);
                }
                else if (Constants.Selected_Level == Constants.superMoveTutorial
                   && PreferenceManager.getSuperMovetutorial() != 1)
                {
                    pauseBtn.SetActive(false);
                }

                if (Constants.Selected_Level == 3)
                {
                    Constants.showTruck = true;
                }
                spawnManager.EnableEnemiesAndKids();
                StartCoroutine(hudscript.startTimer());
            }
            // These steps run on both paths, so health starts falling while the intro camera is
            // still playing.
            gameObject.GetComponent<AnimateTweenUsingPositionArray>().OutAnimation();
            SingeltonBase<MainMenuManager>.Instance.playClickSound();
            StartCoroutine(playerHealthController.DecreaseHealth());
    }
    /// <summary>
    /// Points the camera at camTarget and tweens it to camTarget's local position over four
    /// seconds. After five seconds it tweens back to camReset, and MissionStart follows three
    /// seconds after that.
    /// </summary>
    void ShowZombies()
    {
        cam.GetComponent<Follow>().enabled = false;
        cam.gameObject.transform.LookAt(camTarget.transform);
        cam.gameObject.transform.localEulerAngles = camTarget.transform.localEulerAngles;
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.localPosition, "time", 4));
        Invoke("ZombieCamReset", 5f);
    }
    void ZombieCamReset()
    {
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 4));
        cam.gameObject.transform.localEulerAngles = camReset.transform.localEulerAngles;
        Invoke("MissionStart",3f);
    }
    public void ShowPlayer()
    {
        // Follow is turned off first so it cannot pull the camera away from the showPlayer pose
        // that is copied next.
        cam.GetComponent<Follow>().enabled = false;
        cam.transform.localPosition = showPlayer.transform.localPosition;
        cam.transform.localRotation = showPlayer.transform.localRotation;
         Invoke("Delay",2f);
    }

    void Delay()
    {
        cam.GetComponent<Follow>().enabled = false;
        ShowCavemanDance();
    }

    public void ShowCavemanDance()
    {
        
      
        iTween.MoveTo(cam.gameObject, iTween.Hash("position", camTarget.transform.position, "time", 6));
        StartCoroutine(ShowCaveAround());
        
      }
    /// <summary>
    /// After two seconds, turns the camera one degree per frame for 200 frames, 200 degrees in all
    /// whatever the frame rate, then returns it after one more second.
    /// </summary>
    public IEnumerator ShowCaveAround()
    {
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < 200; i++)
        {
            
            cam.transform.Rotate(Vector3.up*1f);
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        CamReset();

    }
    public void CamReset()
    {
       
     iTween.MoveTo(cam.gameObject, iTween.Hash("position", camReset.transform.position, "time", 3));
     
     StartCoroutine(RotateCamToBack());
      
       

    }
    IEnumerator RotateCamToBack()
    {
        // LerpAngle moves the yaw toward 230 by the fraction Time.deltaTime of the shortest
        // difference. For example, at 60 fps from 110 degrees the gap is 120, so the first step is
        // 2 degrees. The steps shrink as the gap closes, and the loop ends once the yaw is inside
        // 229 to 231.
        while (lerpCoBool)
        {
            Vector3 rot = cam.transform.eulerAngles;
            rot = new Vector3(rot.x, Mathf.LerpAngle(rot.y, 230f, Time.deltaTime), rot.z);

            cam.transform.eulerAngles = rot;
            if (cam.transform.eulerAngles.y >=229 && cam.transform.eulerAngles.y <=231)
            {
                lerpCoBool = false;
            }
            yield return new WaitForEndOfFrame();

        }
        yield return new WaitForSeconds(1f);
        MissionStart();
    }

    public void MissionStart()
    {
        // Turns Follow back on so the camera tracks gameplay again after the intro moved it by
        // hand.
        cam.GetComponent<Follow>().enabled = true;
        missionStarted = true;

        Constants.isContinuePressed = true;

        HudItems.SetActive(true);
        if (Constants.Selected_Level == 1
            && PreferenceManager.getMovementtutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == Constants.fightLevel
            && PreferenceManager.getFighttutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == 3
            && PreferenceManager.GetFireExtinguisherTutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == Constants.pipeTutorialLevel
            && PreferenceManager.getcarttutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        else if (Constants.Selected_Level == Constants.superMoveTutorial
               && PreferenceManager.getSuperMovetutorial() != 1)
        {
            pauseBtn.SetActive(false);
        }
        spawnManager.EnableEnemiesAndKids();
        StartCoroutine(hudscript.startTimer());
    }
    void Start()
    {

    }

    void Update()
    {

    }
}
