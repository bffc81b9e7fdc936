/*
 * Builds a level manager with 50 and loops from 1 over its enemy count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class TempScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		AsLevelManager manage=new AsLevelManager(50);

		for(int i=1;i<manage.getTotalEnemies();i++)
		{
		}
	}
	
}
