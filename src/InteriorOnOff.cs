/*
 * The object named "InteriorOnOff": InteriorOn shows the building's interior once the movement
 * tutorial has ended.
 */
using UnityEngine;

public class InteriorOnOff : MonoBehaviour
{
    public GameObject interior;

    public void InteriorOn()
    {
        interior.SetActive(true);
    }
}
