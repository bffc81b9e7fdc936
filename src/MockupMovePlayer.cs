/*
 * On the player's parent after the parachute landing: mock_move walks it to target over time
 * seconds, in a straight line.
 */
using UnityEngine;
using System.Collections;

public class MockupMovePlayer : MonoBehaviour
{
    public Transform target;
    public float time = 1;

    public void mock_move()
    {
        StartCoroutine(move());
    }

    IEnumerator move()
    {
        Vector3 start = transform.position;
        for (float t = 0; t < time; t += Time.deltaTime)
        {
            transform.position = Vector3.Lerp(start, target.position, t / time);
            yield return null;
        }
        transform.position = target.position;
    }
}
