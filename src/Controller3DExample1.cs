/*
 * On wake, shows the weapon saved as equipped in preferences and hides every other weapon object.
 */
using UnityEngine;
using CnControls;
using Random = UnityEngine.Random;

// This is the movement script

public class Controller3DExample1 : MonoBehaviour
{ 
    public GameObject[] weapons;
    public Transform Target;
    public NavMeshAgent Agent;

    void Awake()
    {
       refreshWeapon();
    }

    public void refreshWeapon()
    {
       
        // The stored item is 1-based, with 0 meaning none: 2 shows weapons[1], and 0 leaves all
        // weapons as they are.
        int equippedIndex=PreferenceManager.getItemEquipped()-1;
        if (equippedIndex > -1)
        {
            weapons[equippedIndex].SetActive(true);
            for (int i = 0; i < weapons.Length; i++) {
                if (i != equippedIndex) {
                    weapons[i].SetActive(false);
                }
            }
        }
    }

    public void togglePosition() {
    }

    void Start()
    {
       
    }

    void Update()
    {

    }
}
