/*
 * Turns this object each frame to face the target, but only while startLookAt is set.
 */
using UnityEngine;

public class CameraLookAt : MonoBehaviour 
{
	 public GameObject target;
	 public bool startLookAt;
	 
		void Start()
		{
			
		}
		// Update is called once per frame
		void Update () 
		{

			if(startLookAt)
			{
				LookAt();
			}
		}
		
		void LookAt()
		{
			this.transform.LookAt (target.transform.position);
		}
		
}
