/*
 * Draws editor gizmos for an ordered list of objects: a white sphere on each point and a line back
 * to the previous point.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathGizmo : MonoBehaviour {

	public List<GameObject> path=new List<GameObject>();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDrawGizmos(){
		for(int i=0;i<path.Count;i++){
			// Entry 0 gets no sphere and only starts the first line, so a path of one entry draws
			// nothing.
			if(i>0){
				Gizmos.color=Color.white;
				Gizmos.DrawSphere(path[i].transform.position,0.2f);
				Gizmos.DrawLine(path[i-1].transform.position,path[i].transform.position);
			}
		}
	}
}
