using UnityEngine;

public class temp_follow : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	//Update is called once per frame
	void LateUpdate ()
	{
        transform.parent.position = transform.position - transform.localPosition;
	}
}
