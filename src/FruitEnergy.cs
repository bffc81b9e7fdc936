/*
 * Holds a fruit's energy value, which FriutPickUp reads when eaten; negative values drain energy.
 */
using UnityEngine;

public class FruitEnergy : MonoBehaviour
{
    public float energyValue;
}
