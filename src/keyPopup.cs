/*
 * Shows a key hint when the player enters this trigger on level msgLevel: the key icon pulses, the
 * message and hand animation appear, and all three are hidden again after 5 seconds.
 */
using UnityEngine;

public class keyPopup : MonoBehaviour {
	public TextMesh keymsg;
	public GameObject keyicon;
	public bool Destroyable;
	public int msgLevel;
	public string msg;
    public GameObject HandAnim;
	private bool firsttime = true;
	// Use this for initialization
	void Start () {
		keymsg.text = msg;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collision)
	{
		// Checking that keymsg is inactive keeps the pulse and timer from starting again while the
		// hint is already visible.
		if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == msgLevel && !keymsg.gameObject.activeSelf && !Constants.firsttimedoorunlocked)
		{
			iTween.ScaleTo(keyicon,iTween.Hash("scale",new Vector3(0.6f,0.6f,0.6f),"time",0.3f,"islocal",true,"isloop",true,"looptype",iTween.LoopType.pingPong));
			keymsg.gameObject.SetActive(true);
            HandAnim.SetActive(true);
			Invoke("HideKeyAndGernadeMsg",5.0f);
		}
	}

	void HideKeyAndGernadeMsg()
	{
		// The pulse was started with an endless ping-pong loop, so it has to be stopped here.
		iTween.Stop(keyicon);
        HandAnim.SetActive(false);
		keymsg.gameObject.SetActive(false);
	}
}
