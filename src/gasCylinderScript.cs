/*
 * Starts an 11-second countdown when the gas cylinder is used, then hits every enemy and hides
 * itself. UseCylinder hides the pickup sprite, shows the timer panel, starts StartTimer and spawns
 * a cylinder object just above the player. StartTimer writes the remaining seconds into Remtime
 * and plays a tick each second. When the count ends, it calls KillAllEnimies and deactivates the
 * panel, the spawned cylinder and this object.
 */
using UnityEngine;
using System.Collections;

public class gasCylinderScript : MonoBehaviour
{
    public GameObject CylinderSprite;
    public GameObject timePanel;
    public int Timer = 10;
    public GameObject GasCylinder;
    GameObject obj;
    public GameObject Player;
    public AudioClip ClockTick;
    public TextMesh Remtime;

    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }

    void UseCylinder()
    {
        CylinderSprite.SetActive(false);
        timePanel.SetActive(true);
        StartCoroutine(StartTimer());

        // The spawned copy is kept in obj so that StartTimer can deactivate it when the countdown
        // ends; it is placed 0.2 units above the player.
        obj = (GameObject)Instantiate(GasCylinder, new Vector3(Player.transform.position.x, Player.transform.position.y + 0.2f, Player.transform.position.z), Quaternion.identity);
    }

    public IEnumerator StartTimer()
    {
        // Both 10 and 0 are shown, so with Timer at 10 the loop ticks 11 times, about 11 seconds,
        // and leaves Timer at -1.
        while (Timer >= 0)
        {
            Remtime.text = Timer.ToString();
            Timer--;
            playSound(ClockTick);
            yield return new WaitForSeconds(1);
        }
        // Every object with the enemy tag is passed to HealthController.getHitWithDamage with
        // fixed arguments.
        KillAllEnimies();
        timePanel.SetActive(false);
        obj.SetActive(false);
        gameObject.SetActive(false);
    }

    void playSound(AudioClip sound)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }

    void ShowLaserFences()
    {
        GameObject[] StartFence = GameObject.FindGameObjectsWithTag("LaserFence");
        foreach (GameObject Startwalls in StartFence)
        {
            // Only fences closer than 10 units to the player get their MeshRenderer turned on;
            // fences further away stay as they are.
            if (Vector3.Distance(Player.transform.position, Startwalls.transform.position) < 10)
            {
                Startwalls.GetComponent<MeshRenderer>().enabled = true;
            }
        }
    }

    void KillAllEnimies()
    {
        GameObject[] Enemies = GameObject.FindGameObjectsWithTag(Constants.TANK3D_TAG_ENEMY);
        foreach (GameObject Enemy in Enemies)
        {
            Enemy.GetComponent<HealthController>().getHitWithDamage(100, 1, true);
        }
    }
}
