/*
 * Once started with StartCoroutine, DecreaseHealth drains 1 health and 0.01 of the bar every 5
 * seconds and then restarts itself, so it keeps going while this object runs coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerHealthController : MonoBehaviour
{
    public HealthController playerHealth;
    public Image playerHealthBar;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public IEnumerator DecreaseHealth()
    {
        yield return new WaitForSeconds(5);
        playerHealth.health--;
        playerHealthBar.fillAmount -= 0.01f;
        StartCoroutine(DecreaseHealth());
    }
}
