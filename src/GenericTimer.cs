/*
 * A countdown: RemainingSeconds falls with game time until it reaches zero.
 */
using UnityEngine;

public class GenericTimer : MonoBehaviour
{
    public float RemainingSeconds;

    void Update()
    {
        if (RemainingSeconds > 0)
        {
            RemainingSeconds = Mathf.Max(0, RemainingSeconds - Time.deltaTime);
        }
    }
}
