/*
 * Handles fruit eating and the dizzy ending. When the player touches a fruit outside the dizzy
 * level, it plays a pick-up animation and sound, and RefillEnergy adds that fruit's FruitEnergy
 * value to health and the bar and floats a short message. On the dizzy level, MovePlayerInCenter
 * takes control away and starts the DizzyWalk animation facing dizzyTarget. Reaching that target's
 * trigger hands control back, and one second later DizzyDie plays the win through the
 * StickManEscape found on this same object. Start must run first, because controller and
 * escapeHero are cached there.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriutPickUp : MonoBehaviour
{

    public HudScript hudScript;
    public GameObject dizzyTarget;
    public Animator playerAnimator;
    Controller3DExample controller;
    StickManEscape escapeHero;

    GameObject[] allFruits;
    public Text energyAdded;
    public GameObject energyTarget;
    public HealthController playerHealth;
    public Image healthBar;
    public AudioSource eatSFX;

    void Start()
    {
        
        // Both components must sit on this object; OnTriggerEnter, DizzyDie and DelayLevelComplete
        // use these cached references.
        controller = gameObject.GetComponent<Controller3DExample>();
        escapeHero = gameObject.GetComponent<StickManEscape>();
		
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void MovePlayerInCenter()
    {
        // The joystick is jammed and the buttons are disabled before the controller is switched
        // off, and Translate is zeroed so no run blend plays under DizzyWalk.
        gameObject.GetComponent<Controller3DExample>().JamJoystick = true;
        gameObject.GetComponent<DisbaleButtonList>().ButtonsStatus(false);
        gameObject.GetComponent<Controller3DExample>().enabled = false;
        playerAnimator.SetFloat("Translate", 0);
        playerAnimator.SetBool("DizzyWalk", true);
        transform.LookAt(dizzyTarget.transform.position);
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.CompareTag("dizzyTarget"))
        {
            // This only counts while Constants.isPlayerDizzy is set. Disabling the target's
            // collider makes it a one-time event, so DizzyDie is scheduled only once.
            if (Constants.isPlayerDizzy)
            {
                col.gameObject.GetComponent<Collider>().enabled = false;
                playerAnimator.SetFloat("Translate", 0);
                playerAnimator.SetBool("DizzyWalk", false);
                controller.enabled = true;
                Invoke("DizzyDie", 1);
            }
        }
    }


    public void RefillEnergy(GameObject fruit)
    {
        // Example: an energyValue of 20 adds 0.2 to the bar and 20 to health, and a negative value
        // lowers both. Image clamps fillAmount to 0..1, but health is not clamped here.
        float tempHealth = fruit.GetComponent<FruitEnergy>().energyValue;
        healthBar.fillAmount += tempHealth / 100;
        playerHealth.health += tempHealth;
        Destroy(fruit);

        // The message starts only when it is not already showing, so a second fruit within the 6
        // seconds still changes energy but shows no new text. An energy value of zero counts as
        // reduced.
        if (!energyAdded.gameObject.activeSelf)
        {
            energyAdded.gameObject.SetActive(true);
            if (tempHealth > 0)
            {
                energyAdded.color = Color.blue;
                energyAdded.text = "+ Energy Boosted";
            }
            else
            {
                energyAdded.color = Color.red;
                energyAdded.text = "+ Energy Reduced";
            }
            // The 30-second move never finishes, because HideCashText hides the text after 6
            // seconds and puts it back at its start position.
            iTween.MoveTo(energyAdded.gameObject, iTween.Hash("position", energyTarget.transform.position, "time", 30));
            Invoke("HideCashText", 6f);
        }
    }

    void HideCashText()
    {
        energyAdded.gameObject.transform.localPosition = new Vector3(0, -273, 0);
        energyAdded.gameObject.SetActive(false);
    }

    //collision used because the fruit have rigidBody which doesnt allow using on trigger
    void OnCollisionEnter(Collision col)
    {

        //Energy boost fruit
        if (col.gameObject.tag == "fruit" && Constants.Selected_Level != Constants.playerDizzyLevel)
        {
            // The collider is disabled first so that repeated contacts before the deferred Destroy
            // in RefillEnergy don't count the same fruit twice. Fruit is ignored on the dizzy
            // level.
            col.gameObject.GetComponent<Collider>().enabled = false;

            playerAnimator.SetTrigger("PickUp");
            if (!eatSFX.isPlaying)
                eatSFX.Play();
            RefillEnergy(col.gameObject);

        }

    }

    // Player get dizzy
    void GetDizzy()
    {
        playerAnimator.SetTrigger("getDizzy");
        // The level completes 2 seconds after the dizzy animation starts.
        Invoke("DelayLevelComplete", 2f);
    }

    void DelayLevelComplete()
    {
        Invoke("missionCompleteSound", .1f);
        escapeHero.isWinCam = true;
        escapeHero.firsttime = false;
        escapeHero.NewHud.lvlComplete();
    }

    void DizzyDie()
    {
        // FindGameObjectWithTag returns only active objects, so each one is hidden only if it is
        // still showing.
        GameObject dizzyArrow = GameObject.FindGameObjectWithTag("arrow");
        if (dizzyArrow)
        {
            dizzyArrow.SetActive(false);
        }
        GameObject playerGun = GameObject.FindGameObjectWithTag("playerGun");
        if (playerGun)
        {
            playerGun.SetActive(false);
        }

        // The sound plays 0.1 s later through missionCompleteSound, after the HUD has already
        // switched to level complete.
        Invoke("missionCompleteSound", .1f);
        controller.WinAnim();
        escapeHero.isWinCam = true;
        escapeHero.firsttime = false;
        escapeHero.NewHud.lvlComplete();
    }

    void missionCompleteSound()
    {
        escapeHero.missionCompleteSound();
    }
    void fruitPickUpEnd()
    {
    }
}
