/*
 * Runs the super-move tutorial level. Start waits one second and, if the tutorial has not been
 * completed, hides the attack buttons and shows the enemies and gun colliders. It then starts
 * PickGun, which waits for a gun to be equipped. Setting pingTutorial from outside starts
 * startSuperMoveTutorial, which walks the enemies to their spots and waits for them to arrive. It
 * then shows the joystick hint until the enemies are killed, and finally records the tutorial as
 * complete.
 */
using UnityEngine;
using System.Collections;

public class supermoveintroduction : MonoBehaviour {

    public GameObject forcedTutorialColliders;
    public GameObject gunPickUpColliders;
    public CNJoystick joystick;
    public GameObject supermoveEnemies;
    public Collider AttackButton;
    public GameObject SuperMoveButton;
    public GameObject HandAnim;
    public GameObject rotateAround;
    public GameObject[] enemies;
    public bool pingTutorial;
    public bool isTutorial;
    public GameObject TutorialMsg;
    public GameObject gunCollider;
    public GameObject tutorialCollider;



    public GameObject punchButton;
    public GameObject kickButton;
    public GameObject spearButton;


    // Use this for initialization
    IEnumerator Start () {
        // The one-second wait runs before any level check, so nothing in Start takes effect during
        // the first second.
        yield return new WaitForSeconds(1.0f);
        Constants.enemySound = false;
        if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial()!=1)
        {
            punchButton.SetActive(false);
            kickButton.SetActive(false) ;
            spearButton.SetActive(false) ;
            SuperMoveButton.SetActive(false);
            supermoveEnemies.SetActive(true);
            gunPickUpColliders.SetActive(true);
            StartCoroutine(PickGun());
        }
        else if (Constants.Selected_Level == Constants.superMoveTutorial)
    {
            supermoveEnemies.SetActive(true);
            TutorialMsg.SetActive(false);
        }
            
	}
	
	// Update is called once per frame
	void Update () {
        
        // The flag is cleared before the coroutine starts, so each time it is set only one
        // tutorial run begins.
        if(pingTutorial == true)
        {
            pingTutorial = false;
            StartCoroutine(startSuperMoveTutorial());
        }
    }


    IEnumerator PickGun()
    {
        TutorialMsg.SetActive(true);
        TutorialMsg.GetComponent<TextMesh>().text = "Pick up the gun.";
        Constants.pickGun = 0;
        // Polls once per frame until another script sets Constants.gunEquiped.
        while (!Constants.gunEquiped)
        {
            yield return new WaitForEndOfFrame();
        }
        gunCollider.SetActive(false);
        // A single space is written rather than an empty string, which blanks the message
        // visually.
        TutorialMsg.GetComponent<TextMesh>().text = " ";
        gunPickUpColliders.SetActive(false);
        forcedTutorialColliders.SetActive(true);
    }
    IEnumerator startSuperMoveTutorial()
    {
        int count = 0;
        // Outside the tutorial, every enemy is sent following at once and the super-move button is
        // shown, with no waiting.
        if (!isTutorial)
        {
            for(int i =0;i< enemies.Length;i++)
            {
                EnemyPetrol petrol = enemies[i].GetComponent<EnemyPetrol>();
                if (petrol)
                {
                    petrol.movementSpeed = 0.045f;
                }
                AIController ai = enemies[i].GetComponent<AIController>();
                if(ai)
                {
                    ai.enabled = false;
                }

                HealthController EHC = enemies[i].GetComponent<HealthController>();
                if (EHC && EHC.superfollow)
                {
                    EHC.superfollow.enabled = true;
                    EHC.superfollow.startFollow = true;
                }
            }
                SuperMoveButton.SetActive(true);
        }
        else if (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial()!=1)
        {
            SuperMoveButton.SetActive(false);
            AttackButton.enabled = false;
            // Empty array entries are subtracted from the total so that the wait below expects
            // only the enemies that exist; for example, 5 entries with 1 destroyed gives 4.
            int total_enemies = enemies.Length;
            for (int i = 0; i < enemies.Length; i++)
            {
                if (enemies[i])
                {
                    EnemyPetrol petrol = enemies[i].GetComponent<EnemyPetrol>();
                    if (petrol)
                    {
                        petrol.movementSpeed = 0.045f;
                    }
                    AIController ai = enemies[i].GetComponent<AIController>();
                    if (ai)
                    {
                        ai.enabled = false;
                    }

                    HealthController EHC = enemies[i].GetComponent<HealthController>();
                    if (EHC && EHC.superfollow)
                    {
                        tutorialCollider.SetActive(false);
                        EHC.superfollow.enabled = true;
                        EHC.superfollow.startFollow = true;
                    }
                }
                else
                {
                    total_enemies--;
                }
            }
           
            // The wait ends when all remaining enemies have reported arrival, or after 40 polls of
            // 0.1 seconds, about 4 seconds, whichever comes first.
            while (Constants.superMoveEnemyCount < total_enemies && count < 40)
            {
                count++;
                yield return new WaitForSeconds(0.1f);
            }

           

            TutorialMsg.GetComponent<TextMesh>().text = " ";
            GameObject.Find("Tutorial").GetComponent<tutorialScripts>().blackScreen.SetActive(true);
            TutorialMsg.SetActive(true);
            TutorialMsg.GetComponent<TextMesh>().text = "Rotate Firing Joystick.";
            SuperMoveButton.SetActive(true);
            HandAnim.SetActive(true);
            // This compares kills with the full array length, including empty entries. Each frame,
            // the hand image turns 0.5 degrees around rotateAround about the Z axis.
            while(Constants.enemieskilledinSession<enemies.Length)
            {
                HandAnim.transform.RotateAround(rotateAround.transform.position,Vector3.forward,0.5f);
                yield return new WaitForEndOfFrame();
            }
            TutorialMsg.SetActive(false);
            // Clears JamJoystick on the player's Controller3DExample once the kills are done, then
            // records the tutorial as complete.
            GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER).GetComponent<Controller3DExample>().JamJoystick = false;
            HandAnim.SetActive(false);
            PreferenceManager.setSuperMoveTutorial();
            forcedTutorialColliders.SetActive(false);
            GameObject[] enemeies = GameObject.FindGameObjectsWithTag("enemy");
            foreach (GameObject enemy in enemies)
            {
                if (enemy)
                {
                    HealthController HC = enemy.GetComponent<HealthController>();
                    // Only enemies that are not super-move enemies get their box colliders and
                    // line-of-sight object switched back on.
                    if (HC && !HC.is_superMoveEnemy)
                    {
                        BoxCollider[] cols = enemy.GetComponents<BoxCollider>();
                        foreach (BoxCollider col in cols)
                        {
                            col.enabled = true;
                        }
                      
                        AIController ai = enemy.GetComponent<AIController>();
                        if (ai && ai.lineofsight)
                        {
                            ai.lineofsight.SetActive(true);
                        }
                    }
                }
            }
        }
    }
}
