/*
 * On level 21 only, entering the generator trigger sets JamJoystick and fires the generatorOn
 * animation. The joystick stays jammed until PlayerHasStartGenerator clears it.
 */
using UnityEngine;

public class GeneratorOn : MonoBehaviour
{

    public Animator playerAnimator;
    public Controller3DExample playerController;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (Constants.Selected_Level == 21)
        {
            if (col.gameObject.CompareTag("generator"))
            {
                playerController.JamJoystick = true;

                playerAnimator.SetTrigger("generatorOn");
            }
        }
    }

    public void PlayerHasStartGenerator()
    {
        // This only clears JamJoystick, and the trigger can fire again on any later entry.
        playerController.JamJoystick = false;
    }
}
