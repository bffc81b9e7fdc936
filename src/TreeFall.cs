/*
 * Lets an axe chop the tree down. Each Axe trigger hit, at most once per time2NextHit seconds,
 * takes TreeDamage from treeHealth. When health reaches zero the joystick is jammed and fallTree
 * rotates the upper portion toward fallAngle. Except on the unfinished axe tutorial, StartHammer
 * then turns the player to the target, plays the hammer animation, swaps the tree top for a spear
 * and frees the joystick.
 */
using UnityEngine;
using System.Collections;

public class TreeFall : MonoBehaviour
{

    public GameObject UpperPortion;
    public float fallAngle;
    private bool lockFlag;
    public float treeHealth = 10;
    public float time2NextHit = 1;
    public float TreeDamage = 4;
    public float fallTime = 1;
	public Animator playerAnimator;
	public GameObject player;
    public GameObject target;
    public GameObject treeUpperPortion;
    public GameObject spear;

    // Rotates the upper portion around the X axis until it reaches the fall angle
    public IEnumerator fallTree()
    {
        bool startRotate = true;

        // Counts each felled tree for the axe tutorial.
        Constants.AxeTutorialInc++;

        while(startRotate)
        {
            Vector3 rot = UpperPortion.transform.eulerAngles;
            // Each frame LerpAngle covers a share of the remaining angle, so the fall slows as it
            // nears fallAngle. The loop stops once x is within 1 degree of it.
            rot = new Vector3(Mathf.LerpAngle(rot.x, fallAngle, Time.deltaTime * fallTime), rot.y, rot.z);
            
            UpperPortion.transform.eulerAngles = rot;

            if (UpperPortion.transform.eulerAngles.x >= fallAngle - 1)
                if (UpperPortion.transform.eulerAngles.x <= fallAngle + 1)
                    startRotate = false;
            
            yield return new WaitForEndOfFrame();
        } 
        
    }

    IEnumerator StartHammer()
    {
        // The 3-second wait lets the fall play first, and then the player re-faces the target for
        // 30 frames.
        yield return new WaitForSeconds(3f);
        for (int i = 0; i < 30; i++)
        {
            player.transform.LookAt(target.transform);
            yield return new WaitForEndOfFrame();
        }
        player.GetComponent<Animator>().SetTrigger("hammer");
        yield return new WaitForSeconds(3f);


        player.GetComponent<Animator>().SetTrigger("hammerOff");
        treeUpperPortion.SetActive(false);
        spear.SetActive(true);
        // Unparenting leaves the spear standing in the scene on its own after the tree top is
        // hidden.
        spear.transform.parent = null;

		player.GetComponent<Controller3DExample>().JamJoystick = false;
    }

    void ReleaseLock()
    {
        lockFlag = false;
    }

    void OnCompleteDamage()
    {

        player.GetComponent<Controller3DExample>().JamJoystick = true;
        StartCoroutine(fallTree());
        // On the axe tutorial level, while getAxeTutorial() is not 1, no hammer step runs, so
        // nothing here clears the jammed joystick.
        if (Constants.Selected_Level == Constants.AxeTutorial && PreferenceManager.getAxeTutorial() != 1)
        {
        }
        else
        {
            StartCoroutine(StartHammer());
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Axe"))
        {
            // lockFlag blocks hits until ReleaseLock runs, and health at or below 0 ignores the
            // axe, so OnCompleteDamage runs once.
            if (!lockFlag && treeHealth > 0)
            {
                lockFlag = true;
                Invoke("ReleaseLock", time2NextHit);
                // With the defaults of 10 health and 4 damage, health goes 10, 6, 2, -2, so the
                // third hit fells the tree.
                treeHealth -= TreeDamage;
                if (treeHealth <= 0)
                {
                    OnCompleteDamage();                    
                }
            }
        }
    }
}
