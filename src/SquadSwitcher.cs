/*
 * Struct with four squad-member toggle methods, each with an empty body.
 */
using UnityEngine;

public struct SquadSwitcher {
	
	public void ToggleToSquadMember1(){
		
	}

	public void ToggleToSquadMember2(){
		
	}

	public void ToggleToSquadMember3(){
		
	}

	public void ToggleToSquadMember4(){
		
	}

}
