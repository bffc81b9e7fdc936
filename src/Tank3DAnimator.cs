/*
 * While enabled, reveals the Arrows one by one at ArrowsPerSecond, hiding them all after the last
 * and starting over; disabling stops the cycle and leaves every arrow shown.
 */
using UnityEngine;
using System.Collections;

public class Tank3DAnimator : MonoBehaviour {

	public Transform[] Arrows;
	public int ArrowsPerSecond;

	void OnEnable()
	{
		HideArrows ();

		StartCoroutine (AnimateArrows ());
	}
	void OnDisable() {
		StopAllCoroutines ();
		foreach (Transform t in Arrows) {
			if(t != null)
			{
				t.gameObject.SetActive(true);
			}
		}
	}
	IEnumerator AnimateArrows()
	{
		int index = 0;
		while (true) {
			// ArrowsPerSecond 4 gives one arrow every 0.25 s.
			yield return new WaitForSeconds(1f/ArrowsPerSecond);
			Arrows[index++].gameObject.SetActive(true);
			if(index == Arrows.Length)
			{
				index = 0;
				HideArrows();
			}
		}
	}
	void HideArrows()
	{
		foreach (Transform t in Arrows) {
			t.gameObject.SetActive(false);
		}
	}

	void Start () {
	}
	
	void Update () {
	
	}
}
