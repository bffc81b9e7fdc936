/*
 * On level 24, the first trigger entry switches the lighthouse light on and shows it through
 * lightHouseCam for 3 seconds, then switches back to the player camera.
 */
using System.Collections;
using UnityEngine;

public class TurnLightHouseOn : MonoBehaviour
{

    public GameObject Light;
    public GameObject playerCam;
    public GameObject lightHouseCam;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (Constants.Selected_Level == 24)
        {
            // This object's own collider is disabled first, so the sequence runs only once.
            // Entries on other levels are ignored and leave it armed.
            GetComponent<Collider>().enabled = false;
            StartCoroutine(TurnLightOn());
        }
    }

    IEnumerator TurnLightOn()
    {
        yield return new WaitForEndOfFrame();
        Light.SetActive(true);
        playerCam.SetActive(false);
        lightHouseCam.SetActive(true);
        yield return new WaitForSeconds(3);
        playerCam.SetActive(true);
        lightHouseCam.SetActive(false);
    }
}
