/*
 * Charges and throws spears. SpearPower sets a static flag, and while it is set Update slides the
 * aim marker down and fills a charge from 0 to 1, holding throw speed at 25. ThrowSpear spawns a
 * spear at spearThrowPOS with forward force and a velocity taken from this object's yaw. It copies
 * damage onto the spear and resets speed and charge. GenerateSpear and HideSpear show and hide the
 * aim and dummy spear, and HideSpear also returns the aim to the position recorded in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpearThrow : MonoBehaviour
{


    public GameObject spearThrowPOS;
    public GameObject smoke;
    public ConstantForce spear;
    public GameObject ignoreCollision;
    public float spearSpeed;
    public float damage;
    public float spearCount;
    ConstantForce spearPrefab;
    SpearController spearController;
    public bool OverrideDamage = false;
    float spearReload;

    public AudioSource spearSound;
    public Image spearSprite;
    float MIN_LIMIT;
    float MAX_LIMIT = 1;
    public GameObject DummySpear;
    public GameObject spearAim;
    public Vector3 spearAimReset;

    // Use this for initialization
    void Start()
    {
        spearAimReset = spearAim.transform.localPosition;
    }
    public static bool increaseSpearPower = false;

    // Update is called once per frame
    void Update()
    {
        // The flag is static, so one SpearPower call charges every SpearThrow, and nothing in this
        // class clears it.
        if (increaseSpearPower)
        {
            if (MIN_LIMIT < MAX_LIMIT)
            {

                spearAim.transform.Translate(-Vector3.up * Time.deltaTime);
                // MIN_LIMIT grows by deltaTime/10, so reaching MAX_LIMIT of 1 takes about 10
                // seconds. In that time the aim moves about 10 local units down.
                MIN_LIMIT += Time.deltaTime / 10;
                spearSpeed = 25;
            }
        }
        else
        {
        }
    }

    private void ResetValues()
    {
        // After a throw the speed is 10 until charging sets it to 25 again.
        spearSpeed = 10;
        MIN_LIMIT = 0;
    }

    public void GenerateSpear()
    {
        spearAim.SetActive(true);
        DummySpear.SetActive(true);
    }

    public void HideSpear()
    {

        spearAim.SetActive(false);
        spearAim.transform.localPosition = spearAimReset;
        DummySpear.SetActive(false);
    }

    public void ThrowSpear()
    {
        // On the hunt level, while PreferenceManager.getHuntTutorial() returns 0, a throw moves
        // tutorialScripts.huntSteps to 1.
        if(Constants.Selected_Level == Constants.HuntLevel && PreferenceManager.getHuntTutorial() == 0)
        {
            tutorialScripts.huntSteps = 1;
        }
        spearPrefab = (ConstantForce)Instantiate(spear, spearThrowPOS.transform.position, transform.rotation);
        spearPrefab.GetComponent<Rigidbody>().isKinematic = false;
        spearPrefab.relativeForce = new Vector3(0, 0, spearSpeed);
        // The yaw in degrees is turned into radians. Its sine becomes the x velocity and its cosine
        // the z velocity, so a yaw of 0 throws straight along +z at spearSpeed.
        float dx = Mathf.Sin(transform.rotation.eulerAngles.y * Mathf.Deg2Rad);
        float dz = Mathf.Cos(transform.rotation.eulerAngles.y * Mathf.Deg2Rad);
        spearPrefab.GetComponent<Rigidbody>().velocity = new Vector3(dx * spearSpeed, 0, dz * spearSpeed);
        spearController = spearPrefab.gameObject.GetComponent<SpearController>();
        // Damage is copied onto each new spear, so later changes here don't affect spears already
        // thrown.
        spearController.damage = damage;
        spearReload = 0;
        ResetValues();
    }

    public void SpearPower()
    {
        increaseSpearPower = true;
    }
}
