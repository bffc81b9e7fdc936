/*
 * On the camera holder. fireShakeCamera shakes it sideways and up and down for shakeTime seconds,
 * up to shakeAmount units each way from where it was, and then puts it back.
 */
using UnityEngine;
using System.Collections;

public class CameraEffects : MonoBehaviour
{
    public float shakeTime = 0.2f;
    public float shakeAmount = 0.1f;

    public void fireShakeCamera()
    {
        StopCoroutine("shake");
        StartCoroutine("shake");
    }

    IEnumerator shake()
    {
        Vector3 start = transform.localPosition;
        for (float t = 0; t < shakeTime; t += Time.deltaTime)
        {
            transform.localPosition = start + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeAmount;
            yield return null;
        }
        transform.localPosition = start;
    }
}
