/*
 * Two seconds after each enable, activates the reward at index CheckPointType, which must lie
 * within Rewards or the call throws.
 */
using UnityEngine;

public class EnableEscapeCheckPointType : MonoBehaviour {

    public int CheckPointType;
    public GameObject[] Rewards;
	// Use this for initialization
	void OnEnable () {
        Invoke("SetRewardType",2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void SetRewardType()
    {
        Rewards[CheckPointType].SetActive(true);
    }
}
