/*
 * Bobs a boat each frame. Its height is the starting y plus 0.2 × sin(time), and it rolls up to 3
 * degrees on z, out of phase with the bobbing by 1.5 radians.
 */
using UnityEngine;

public class Boat : MonoBehaviour {
  private float orgY;
  private float waveSpeed = 1;
  private float moveDis = 0.2f;
	// Use this for initialization
	void Start () {
    orgY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
    transform.position = new Vector3(transform.position.x, orgY + moveDis*Mathf.Sin(Time.time * waveSpeed), transform.position.z);
    transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y,3* Mathf.Sin(Time.time * waveSpeed + 1.5f));

	}
}
