/*
 * Lets the player pay an enemy soldier to stand aside. At start the shout sprite pulses in an
 * endless loop. When the player has enough cash, pressing the button hides it, sends the first
 * enemy found to Position with its patrol and AI turned off, and takes the money. Without enough
 * cash, BribeText shows for 2 seconds.
 */
using UnityEngine;

public class shoutScript : MonoBehaviour {
	public Transform Position;
	public GameObject BribedSoldier;
	public GameObject ShoutSprite;
	public GameObject BribeText;
	public int BribeMoney = 50;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(ShoutSprite,iTween.Hash("scale",new Vector3(1.1f,1.1f,1.1f),"time",0.5f,"islocal",true,"isloop",true,"looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnShoutPressed()
	{
		if(PreferenceManager.getPlayerCash()>=BribeMoney)
		{
			gameObject.SetActive(false);
            // The inspector value is replaced by whichever object with the enemy tag the search
            // returns first.
            BribedSoldier = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ENEMY);
			if(BribedSoldier!=null)
			{
				BribedSoldier.GetComponent<EnemyPetrol>().enabled = false;
				// Disabling the component alone does not stop its running coroutines or pending
				// Invokes, so those are cancelled too.
				BribedSoldier.GetComponent<EnemyPetrol>().StopAllCoroutines();
				BribedSoldier.GetComponent<EnemyPetrol>().CancelInvoke();
				BribedSoldier.GetComponent<MoveToIdlePosition>().enabled = true;
				BribedSoldier.GetComponent<NavMeshAgent>().destination = Position.position;
				BribedSoldier.GetComponent<AIController>().enabled = false;
				BribedSoldier.GetComponent<Animator>().SetFloat("Translate",0.01f);
			}
			// The cash is deducted even if no enemy was found; for example, 80 cash with
			// BribeMoney 50 leaves 30.
			PreferenceManager.setPlayerCash(PreferenceManager.getPlayerCash()-BribeMoney);
		}
		else
		{
			BribeText.SetActive(true);
			Invoke("DisableText",2.0f);
		}
	}

	public void DisableText()
	{
		BribeText.SetActive(false);
	}
}
