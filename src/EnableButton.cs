/*
 * Shows the axe button while the player is inside this trigger, if axe is set. On the axe tutorial
 * level it also runs a guided sequence driven by Constants.AxeTutorialInc, which other code must
 * raise. At 2 the sequence shows the hand hint, jams the joystick, hides the listed buttons and
 * turns the player toward the tree. At 3 it triggers hammering, restores the buttons and calls
 * setAxeTutorial. StartHammer then swaps the tree top for a spear and frees the joystick.
 */
using UnityEngine;
using System.Collections;

public class EnableButton : MonoBehaviour
{

    public GameObject axeButton;
    public GameObject treeUpperPortion;
    public GameObject spear;
    public GameObject AxeTutorialHand;
    public GameObject TutorialTree;
    public GameObject AxeTutorialColliders;
    public GameObject[] AxeTutorialDisableButtonList;
    public bool goForAxeTutorial;
    /// <summary>
    /// These are the counter values the tutorial waits for: the hint at 2, the hammer step at 3.
    /// </summary>
    private int hintWait = 2;
    private int buttonWait = 3;
    public bool axe;
    public Animator playerAnimator;
    

    // Use this for initialization
    void Start()
    {

        // Starts only when enabled on this object, on the matching level, and while the stored
        // tutorial value is not 1.
        if (goForAxeTutorial && Constants.Selected_Level == Constants.AxeTutorial && 
            PreferenceManager.getAxeTutorial()!=1)
        {
            StartCoroutine(AxeTutorial());
        }
        else
        {
         
        }
    }

    IEnumerator AxeTutorial()
    {
        // Resets the shared counter so each step waits for progress made after this point.
        Constants.AxeTutorialInc = 0;
        if(AxeTutorialColliders!=null)
            AxeTutorialColliders.SetActive(true);
        yield return new WaitForSeconds(3);
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        // Polls once a second; if the counter never reaches 2, the coroutine waits indefinitely.
        while (Constants.AxeTutorialInc < hintWait)
        {
            yield return new WaitForSeconds(1);
        }
        AxeTutorialHand.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            player.GetComponent<Controller3DExample>().JamJoystick = true;

        }
        for (int i = 0; i < AxeTutorialDisableButtonList.Length; i++)
        {
            AxeTutorialDisableButtonList[i].SetActive(false);
        }
        Vector3 tempAngle = player.transform.localEulerAngles;
        // Turns the player toward the tree on each of 20 frames.
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForEndOfFrame();
            if (player != null)
            {
                player.transform.LookAt(TutorialTree.transform);
            }
        }
        while (Constants.AxeTutorialInc < buttonWait)
        {
            yield return new WaitForSeconds(1);
        }
        if (player != null)
        {

            if (TutorialTree != null)
                player.transform.LookAt(TutorialTree.transform);
            // StartHammer clears this animation with hammerOff about 1.5 seconds plus 30 frames
            // later.
            player.GetComponent<Animator>().SetTrigger("hammer");
        }
        StartCoroutine(StartHammer());
        if (AxeTutorialColliders != null)
        {
            AxeTutorialColliders.SetActive(false);
        }
        for (int i = 0; i < AxeTutorialDisableButtonList.Length; i++)
        {
            AxeTutorialDisableButtonList[i].SetActive(true);
        }
        if (AxeTutorialHand != null)
            AxeTutorialHand.SetActive(false);

        // Reached only after both waits, so leaving the scene earlier skips this call.
        PreferenceManager.setAxeTutorial();
    }


    IEnumerator StartHammer()
    {
        yield return new WaitForSeconds(1.5f);
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        for (int i = 0; i < 30; i++)
        {
            player.transform.LookAt(TutorialTree.transform);
            yield return new WaitForEndOfFrame();
        }
        player.GetComponent<Animator>().SetTrigger("hammerOff");
        treeUpperPortion.SetActive(false);
        spear.SetActive(true);
        // Unparenting makes the spear a root object, independent of its former parent's transform
        // and active state.
        spear.transform.parent = null;
        player.GetComponent<Controller3DExample>().JamJoystick = false;
    }

	void OnTriggerEnter(Collider other)
	{
        // Together with OnTriggerExit, this shows the button on entry and hides it on exit, and
        // only when axe is set.
        if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            if (axe)
                axeButton.SetActive(true);
        }

    }

	void OnTriggerExit(Collider other)
	{
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            if (axe)
                axeButton.SetActive(false);
        }
	}
}
