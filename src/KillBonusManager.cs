/*
 * Turns the wazir into his second form: when his health first falls to 10 or below,
 * HealthController runs WazirTransformation on him. After transformTime seconds the form in
 * transformedWazir takes his place and he is removed.
 */
using UnityEngine;
using System.Collections;

public class KillBonusManager : MonoBehaviour
{
    public GameObject transformedWazir;
    public float transformTime = 1;

    public IEnumerator WazirTransformation(GameObject wazir)
    {
        yield return new WaitForSeconds(transformTime);
        Instantiate(transformedWazir, wazir.transform.position, wazir.transform.rotation);
        wazir.SetActive(false);
    }
}
