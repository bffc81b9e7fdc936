/*
 * Handles a file object cutting through this door. Each hit spawns a fire particle effect at the
 * contact point. The first hit of a cut also plays the cut sound and lowers
 * Constants.FileCutRemains. When a HingeJoint is present, it is removed and the file is hidden 2
 * seconds later.
 */
using UnityEngine;
using System.Collections;

public class level1doorcut : MonoBehaviour {

	private GameObject Effect;
	private AudioSource FileCutSound;
    private bool is_sound_played=false;

	// Use this for initialization
	void Start () {
		Effect = (GameObject) Resources.Load("particleEffects/Fire_01", typeof(GameObject));
		FileCutSound = GameObject.FindGameObjectWithTag ("FileCutSound").GetComponent <AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.collider.gameObject.tag == Constants.TANK3D_TAG_File)
		{
			GameObject obj = (GameObject)Object.Instantiate(Effect);
			obj.transform.position = col.contacts[0].point;
            // is_sound_played limits the sound and the decrement to one per cut, until
            // unFreezeAllConstrains clears it.
            if(!is_sound_played)
            {
                FileCutSound.Play();
                is_sound_played = true;
                Constants.FileCutRemains--;
            }
           
			// The joint is destroyed only on the first qualifying hit, so the coroutine is started
			// at most once for each joint.
			if(gameObject.GetComponent<HingeJoint>())
			{
				Destroy(gameObject.GetComponent<HingeJoint>());
                StartCoroutine(unFreezeAllConstrains(col.gameObject));
			}

            
		}
	}

    IEnumerator unFreezeAllConstrains(GameObject File)
    {
        // Once the two seconds have passed, the object that hit the door is deactivated and the
        // next hit may play the sound again.
        yield return new WaitForSeconds(2.0f);
        File.SetActive(false);
        is_sound_played = false;

    }
}
