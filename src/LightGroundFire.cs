/*
 * Runs the ground-fire lighting sequence. Entering a groundFire trigger disables the controller,
 * sets Translate to 3, and starts a loop that keeps the player facing the fire. Entering a
 * stopPlayer trigger ends that loop, zeroes movement and plays lightGroundFire. Two seconds later
 * StartFire shows the fire and, on the torch level, hands the player a torch once. PlayerCanMove
 * must be called to re-enable the controller.
 */
using UnityEngine;
using System.Collections;

public class LightGroundFire : MonoBehaviour
{
    public GameObject fire;
    public Controller3DExample playerController;
    public Animator playerAnimator;
    bool lookAt;
    private bool isTorchGiven = true;

    // Use this for initialization
    IEnumerator Start()
    {
        lookAt = false;
        yield return new WaitForSeconds(1);
        // Because of the one-second wait, isTorchGiven stays true until then, so a fire lit in the
        // first second never gives the torch.
        if (Constants.Selected_Level == Constants.TorchLevel)
        {
            isTorchGiven = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator jamJoystick()
    {
        playerController.JamJoystick = true;
        yield return new WaitForEndOfFrame();
    }

    void OnTriggerEnter(Collider col)
    {


        if (col.gameObject.CompareTag("groundFire"))
        {
            // Disabling each trigger's own collider makes both steps one-shot.
            col.gameObject.GetComponent<Collider>().enabled = false;
            playerController.enabled = false;
            MovePlayerInCenter(col.gameObject);
        }
        if (col.gameObject.CompareTag("stopPlayer"))
        {
            // Setting lookAt ends the LookAt loop on its next frame.
            lookAt = true;
            gameObject.GetComponent<DisbaleButtonList>().ButtonsStatus(false);
            col.gameObject.GetComponent<Collider>().enabled = false;
            playerAnimator.SetFloat("Translate", 0);
            LightFire();
        }

    }

    public void MovePlayerInCenter(GameObject target)
    {
        playerAnimator.SetFloat("Translate", 3);
        transform.LookAt(target.transform.position);
        StartCoroutine(LookAt(target));
    }
    IEnumerator LookAt(GameObject target)
    {
        // The player re-aims at the fire every frame until stopPlayer sets lookAt. Only Start sets
        // it back to false.
        while(!lookAt)
        {
            yield return new WaitForEndOfFrame();
            transform.LookAt(target.transform.position);
        }
        yield return null;
    }

    public void LightFire()
    {
        playerAnimator.SetTrigger("lightGroundFire");
        Invoke("StartFire", 2);
    }

    public void PlayerCanMove()
    {
        playerController.enabled = true;
    }

    void StartFire()
    {
        fire.SetActive(true);
        // isTorchGiven is set before the torch is shown, so the torch is handed out only once.
        if (!isTorchGiven)
        {
            isTorchGiven = true;
            gameObject.GetComponent<Controller3DExample>().Torch.SetActive(true);
            Constants.isUsingOtherComponent = true;
            Constants.isUsingOtherComponent = false;
            playerAnimator.SetBool("isHoldingTourch", true);
        }

    }
}
