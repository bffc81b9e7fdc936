/*
 * Walks a civilian between points with a NavMeshAgent while the Animator float Translate drives
 * its legs. The agent is enabled one second after Start. Whenever it comes within 1.5 units of its
 * destination, Update stops the walk animation and starts turn. turn waits turningStay seconds,
 * sends the agent to the next point, resumes at half speed, and after one more second lets Update
 * check arrival again. flag blocks extra turn coroutines during that pause. CollideToPlayer
 * records whether the player is inside this trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CivilianPetrol : MonoBehaviour {


	public float turningStay;
	public Transform[] points;
	private int destPoint=0;
	private NavMeshAgent agent;
	public float movementSpeed = 0.01f;
	private Animator Anim;
	private bool EscortingEnemies;

	private bool flag = true;


	// Use this for initialization
	void Start () {
		Anim = GetComponent<Animator>();
		Invoke ("startPetrolling",1f);

		// A single point marks the civilian as escorting.
		EscortingEnemies = (points.Length == 1);
	}

	void startPetrolling(){
		agent = GetComponent<NavMeshAgent> ();
		agent.enabled = true;
		GotoNextPoint ();
	}

	void GotoNextPoint() {
		if (points.Length == 0)
			return;

		// The agent heads to the current point, and then destPoint is re-rolled for the next call.
		// The loop retries until the value differs, so with points 0 to 2 and a current point of
		// 1, the next point is 0 or 2. With one point the loop is skipped.
		agent.destination = points [destPoint].position;

		int chooser = destPoint;
		while (chooser == destPoint && points.Length > 1) {
			destPoint = Random.Range (0, points.Length);
		}
	}

	public bool CollideToPlayer = false;
	// Update is called once per frame
	void Update () {
		// agent stays null until startPetrolling runs, so Update does nothing during the first
		// second.
		if (points.Length > 0 && flag && (bool)agent) {

			if (agent != null && 
				agent.enabled == true &&
				agent.remainingDistance < 1.5f) {
				Anim.SetFloat ("Translate", 0f);
				StartCoroutine (turn ());
			} else {
				Anim.SetFloat ("Translate", movementSpeed);
			}
		}
	}

	IEnumerator turn(){
		if (EscortingEnemies) {
			flag = false;
			// yield return false waits one frame only, and the same wait-and-advance steps below
			// then still run.
			yield return false;
		}

		flag = false;
		yield return new WaitForSeconds (turningStay);
		GotoNextPoint ();
		Anim.SetFloat ("Translate", movementSpeed / 2.0f);
		yield return new WaitForSeconds (1.0f);
		flag = true;
	}
		
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			CollideToPlayer = true;
		}
	}

	IEnumerable RemainInSight(){
		while (true) {
			CollideToPlayer = true;
			yield return new WaitForEndOfFrame ();
		}
	}

	void OnTriggerExit(Collider other){
		if (other.gameObject.tag.Equals (Constants.TANK3D_TAG_PLAYER)) {
			CollideToPlayer = false;
		}
	}

	static bool is_reached_at_destination = false; 
	/// <summary>
	/// The static field makes this act once across all civilians. If the current hint requires 100
	/// kills, that requirement is set to 0.
	/// </summary>
	void special_Case(){
		
		var hSerializer = GameObject.FindGameObjectWithTag ("HintSerializer").GetComponent<HintsSerialActivation>();
		if(is_reached_at_destination == false 
			&& hSerializer.Hints[hSerializer.currentHintnumber].enemiesNeedtokilled == 100) {
			is_reached_at_destination = true;
			hSerializer.Hints[hSerializer.currentHintnumber].enemiesNeedtokilled = 0;
		}

	}
}
