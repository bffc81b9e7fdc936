/*
 * When overrideMovement is false, measures how far this object moved since the previous frame and
 * writes 1 to the animator's Translate parameter every frame.
 */
using UnityEngine;

public class EnterExitDoor : MonoBehaviour {

    // Use this for initialization
    Vector3 prevLocation;
    public Animator Anim;
    public float movementThreshold = 1.0f;
    public bool overrideMovement = true;
    void Start () {
	
	}

	// Update is called once per frame
	void Update () {
        if (!overrideMovement)
        {
            float diff = Vector3.Distance(gameObject.transform.position, prevLocation);
            prevLocation = gameObject.transform.position;

            if (diff >= movementThreshold)
            {
                Anim.SetFloat("Translate", 1.0f);
            }
            else
            {
                Anim.SetFloat("Translate", 1.0f);
            }

        }

	}
}
