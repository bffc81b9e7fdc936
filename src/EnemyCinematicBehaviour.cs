/*
 * Makes a cutscene enemy attack endlessly: a coroutine started in Start fires the TriggerAttack2
 * animator trigger, waits a random 0.5 to 2 seconds and repeats until the object is disabled or
 * destroyed.
 */
using UnityEngine;
using System.Collections;

public class EnemyCinematicBehaviour : MonoBehaviour {
    public Animator anim;
	// Use this for initialization
	void Start () {
        StartCoroutine(Attack());

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator Attack()
    {
        while (true)
        {
            anim.SetTrigger("TriggerAttack2");
            yield return new WaitForSeconds(Random.Range(0.5f, 2.0f));
        }
    }

}
