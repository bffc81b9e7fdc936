/*
 * Per-civilian settings: an ID from 0 to 4 and a walk-or-run movement type.
 */
using UnityEngine;

// Add this script if some script need to be turned of for a specific 
// Mission

public class Civilians_requirements : MonoBehaviour {

	public enum movement_type{
		WALK,
		RUN
	};


	/// <summary>
	/// The identifier of Civilian 
	/// </summary>
	[Range(0,4)]
	public int civID;
	public movement_type type =  movement_type.WALK;
	
}
