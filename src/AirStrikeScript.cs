/*
 * Runs one airstrike. A jet flies forward from its stored start point, and once its z distance to
 * the player is under 0.2 it spawns a number of pooled bombs set by the upgrade level, each with a
 * random tilt and dropped to the player's height. Five seconds after the drop the jet stops
 * moving, OnAirstrikeComplete fires and the jet is hidden. Start sizes the bomb pool to the bomb
 * count, and launchStrike resets the jet before every run.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript : MonoBehaviour {
	
	private const float MAX_THROW_ANGLE = 15f;
	private const float DROP_BOMB_DISTANCE = 0.2f;
	private const float ROTATION_SPEED = 100f;
	
	public GameObject player;
	public GameObject jet;
	public AirStrikeBomb bombPrefab;
	
	private float distance;
	private int mAirStrikeLevel;
	private int mTotalBombs;
	private bool bombsDropped;
	private Vector3 startingPos;
	 public float SPEED=100;
	public AudioSource jetSound;
	public AudioSource launchSound;
	
	public static event System.Action OnAirstrikeComplete;
	
	void Start()
	{
		setPowerDetails ();
		ObjectPool.CreatePool<AirStrikeBomb>(bombPrefab, mTotalBombs);
	}
	
	public void launchStrike()
	{
		resetPowerSettings ();
		
		StartCoroutine ("moveJets");
		Methods.playSound (jetSound);
	}
	
	public void resetPowerSettings()
	{
		bombsDropped = false;
		jet.SetActive(true);
		jet.transform.position = startingPos;
		jet.transform.LookAt (player.transform.position);
		// Zeroes the pitch so the jet flies level toward the player while keeping its heading and
		// roll.
		jet.transform.eulerAngles = new Vector3(0f, jet.transform.eulerAngles.y, jet.transform.eulerAngles.z);
		
		setPowerDetails ();
	}
	
	IEnumerator moveJets()
	{
		while (true) {
			yield return new WaitForEndOfFrame();
			distance = jet.transform.position.z - player.transform.position.z;
		
			if (Mathf.Abs(distance) < DROP_BOMB_DISTANCE && !bombsDropped) {
				Methods.playSound (launchSound);
				bombsDropped = true;
				for (int i = 0; i < mTotalBombs; i++) {
					// Range(0, 100) returns 0 to 99, so only 51 to 99 give -1: 49 of 100 outcomes,
					// for each axis separately.
					float sign= ((Random.Range(0, 100) > 50) ? -1 : 1);
					float sign2 = ((Random.Range(0, 100) > 50) ? -1 : 1);
					
					AirStrikeBomb bomb = ObjectPoolExtensions.Spawn<AirStrikeBomb> (bombPrefab, jet.transform.position, Quaternion.Euler (sign2*Random.Range (0, MAX_THROW_ANGLE), 0, sign*Random.Range (0, MAX_THROW_ANGLE)));
					bomb.dropBomb (player.transform.position.y);	
				}
				StartCoroutine("recycleSelf");
				
			}
			
			jet.transform.position+=jet.transform.forward * SPEED*Time.deltaTime ;
			yield return Methods._sync(this);
		}
	}
	
	IEnumerator recycleSelf()
	{
		yield return new WaitForSeconds (5f);
		StopCoroutine ("moveJets");
		
		if (OnAirstrikeComplete != null) {
			OnAirstrikeComplete();
		}
		
		jet.SetActive (false);
	}
	
	public void setPowerDetails()
	{
		// resetPowerSettings first moves the jet to startingPos and then calls this, so the saved
		// start point stays the same between strikes.
		startingPos = jet.transform.position;
		
		mAirStrikeLevel = PreferenceManager.getAirStrikeLevel ();
		
		if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3) {
			mTotalBombs = 18;
		} else if(mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2)  {
			mTotalBombs = 14;
		} else { 
			mTotalBombs = 10;
		}
		// Damage grows by 5 per level, so level 2 gives 30 + 10 = 40.
		Constants.AIRSTRIKE_DAMAGE = 30 + (mAirStrikeLevel * 5);
	}
}
