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
       
        int var=PreferenceManager.getItemEquipped()-1;
        if (var > -1)
        {
            weapons[var].SetActive(true);
            for (int i = 0; i < weapons.Length; i++) {
                if (i != var) {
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
