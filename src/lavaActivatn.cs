using UnityEngine;

public class lavaActivatn : MonoBehaviour {
    public int level;

	// Use this for initialization
	void Start () {
        Invoke("active_lava",1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void active_lava()
    {
        if (Constants.Selected_Level == level)
        {
            gameObject.GetComponent<Collider>().enabled = true;
        }
    }
}
