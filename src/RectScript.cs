/*
 * Draws a centred box and changes its label when the tracked object's screen position lies inside
 * it.
 */
using UnityEngine;

public class RectScript : MonoBehaviour {
	private Rect aimRect;
	public  float width;
	public float height;
	public GameObject cubePos; 
	public Vector3 newPos;

	// Use this for initialization
	void Start()
	{
		aimRect = new Rect(Screen.width / 2 - width / 2, Screen.height / 2 - height / 2, width, height);	
	}
	
	void OnGUI () {
		Vector3 sp=Camera.main.WorldToScreenPoint(cubePos.transform.position);
		// Flips y because GUI coordinates count down from the top.
		sp.y=Screen.height-sp.y;
		if(aimRect.Contains(sp))
				GUI.Box(aimRect, "Box In Rect");
		else
				GUI.Box(aimRect, "This is a title");
	}
}
