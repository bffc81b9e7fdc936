/*
 * Swings the pivot about Y to angle over time seconds while the player is inside this trigger, and
 * back to 0 when the player leaves.
 */
using UnityEngine;

public class rotate_lid : MonoBehaviour
{
    public GameObject pivot;
    public float angle,time;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            // Each entry starts a new tween toward the same target angle.
            LeanTween.rotateY(pivot, angle, time);

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            LeanTween.rotateY(pivot, 0, time);
        }
    }
}
