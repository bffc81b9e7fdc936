/*
 * Steers a boat from a joystick and carries the player along. Start parents the object tagged by
 * TAG_PLAYER_POSITION to the boat and snaps it to the boat's position. Each frame, the Vertical
 * axis moves the boat forward and the Horizontal axis turns it.
 */
using UnityEngine;

public class MoveBoat:MonoBehaviour {
    
    public float speed = 25.0f;
    public float rotate_angle = 1.0f;
    public CNAbstractController MovementJoystick;
    public Vector3 gravity;

    private int interval;

    void Start()
    {
      GameObject player = GameObject.FindGameObjectWithTag(Constants.TAG_PLAYER_POSITION);
      player.transform.parent = transform; 
      player.transform.position = transform.position;

    }
    // Update is called once per frame
    void Update () {

      float x = MovementJoystick.GetAxis("Horizontal");
      float z = MovementJoystick.GetAxis("Vertical");

      // Input is ignored only when both axes are under 0.2. For example, (0.1, 0.5) still moves
      // the boat.
      if (Mathf.Abs (x) < 0.2f && Mathf.Abs (z) < 0.2f) {
        x = 0;
        z = 0;
      } else {
        transform.Translate(Vector3.forward * z * speed * Time.deltaTime);
        transform.Rotate(transform.transform.up * rotate_angle * x * Time.deltaTime);

        Debug.Log ("Calling Right");
      }
    }
}
