/*
 * Fires the holdTorch trigger on the assigned player animator whenever HoldTorch is called.
 */
using UnityEngine;

public class HoldFireTorch : MonoBehaviour
{

    public Animator playerAnimator;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void HoldTorch()
    {
        playerAnimator.SetTrigger("holdTorch");
    }
}
