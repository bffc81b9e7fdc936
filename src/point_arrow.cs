using UnityEngine;

public class point_arrow : MonoBehaviour {

	public bool isforall;
	// Use this for initialization
	void Start () {
		if (Constants.Selected_Level == Constants.climbTreeLevel || isforall)
        {
            LeanTween.moveLocalY(gameObject, 1.0f, 0.75f).setLoopPingPong();
        }
        else
        {
            gameObject.SetActive(false);
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
