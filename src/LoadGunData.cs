/*
 * Holds a GunData list assigned on the component, with no logic of its own.
 */
using UnityEngine;
using System.Collections.Generic;


public class LoadGunData : MonoBehaviour {

    public List<GunData> GunDataList;
    
    void Start ()
    {	
    }
    
    void Update () {
	
	}
}
