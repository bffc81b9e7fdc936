/*
 * Shows or hides two separate groups of objects, each group with one call: a general list and a
 * second list named for climbing.
 */
using UnityEngine;

public class DisbaleButtonList : MonoBehaviour {

	public GameObject[] buttonsList;
	public GameObject[] ClimbDisableList;

	public void ButtonsStatus(bool state){
		for(int i = 0; i < buttonsList.Length; i++){
			buttonsList[i].SetActive(state);
		}
	}
	public void ClimbButtonsStatus(bool state){

		for(int i = 0; i < ClimbDisableList.Length; i++){
			ClimbDisableList[i].SetActive(state);
		}
	}
}
