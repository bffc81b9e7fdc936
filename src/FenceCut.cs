/*
 * A cuttable fence. Start loads a fire particle prefab from Resources and finds the tagged cut
 * sound. The first time a player stays in its trigger, the global door flag is set. Each collision
 * with a file-tagged object spawns the effect at the first contact point, and two seconds later
 * all rigidbody constraints on the fence are freed.
 */
using UnityEngine;
using System.Collections;

public class FenceCut : MonoBehaviour {

    // Use this for initialization
    public bool is_PlayerCollide = false;
    GameObject Effect;
    AudioSource FileCutSound;
    bool is_sound_played = false;
	void Start () {
        Effect = Resources.Load("particleEffects/Fire_01", typeof(GameObject)) as GameObject;
        FileCutSound = GameObject.FindGameObjectWithTag("FileCutSound").GetComponent<AudioSource>();
	}

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerStay(Collider col)
    {
        if (!is_PlayerCollide && col.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
        {
            is_PlayerCollide = true;
            Constants.InDoorCollider = true;
        }        
    }

    void OnCollisionEnter(Collision col)
    {      
        if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File)
        {
            GameObject go = GameObject.Instantiate<GameObject>(Effect);
            go.transform.position = col.contacts[0].point;
            // is_sound_played limits the sound and the remaining-cuts decrement to once per
            // two-second round; every hit still spawns an effect and starts another unfreeze
            // coroutine.
            if (!is_sound_played)
            {
                FileCutSound.Play();
                is_sound_played = true;
                Constants.FileCutRemains--;
            }
            StartCoroutine(unFreezeAllConstrains(col.gameObject));
        }
    }

    IEnumerator unFreezeAllConstrains(GameObject File)
    {
        yield return new WaitForSeconds(2.0f);
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;     
        // Resetting here lets the next hit after the two seconds play the sound and count again.
        is_sound_played = false;
    }

}
