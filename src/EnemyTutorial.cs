/*
 * One second after Start, finds the first enemy-tagged object and, if the camera tutorial
 * preference is 0, disables its EnemyPetrol. Update then sets its Translate animation to 0 once,
 * when its NavMeshAgent is within 0.3 of its destination.
 */
using UnityEngine;

public class EnemyTutorial : MonoBehaviour {
    bool flag = false;
    GameObject obj;
	// Use this for initialization
	void Start () {
        Invoke("Function",1);
	}

    void Function()
    {
        
         obj = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY);
        flag = true;
        if(PreferenceManager.getCameraTutorial() == 0)
        {
            obj.GetComponent<EnemyPetrol>().enabled = false;
        }
    }

	// Update is called once per frame
	void Update () {
	   if(flag && obj.GetComponent<NavMeshAgent>().remainingDistance < 0.3f)
        {
            obj.GetComponent<Animator>().SetFloat("Translate", 0);
            flag = false;
        }
	}
}
