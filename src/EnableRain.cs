/*
 * One second after Start, turns on the rain object if the selected level appears in RainLevels;
 * otherwise it stays as set in the scene.
 */
using UnityEngine;

public class EnableRain : MonoBehaviour {

    // Use this for initialization
    public GameObject RainStrom;
    public int[] RainLevels;
    void Start () {
        Invoke("StartRain", 1);

    }

    void Update()
    {

    }

    void StartRain()
    {
        for (int i=0; i<RainLevels.Length; i++) 
        {
            if (Constants.Selected_Level == RainLevels[i])
                RainStrom.SetActive(true);
        }

    }
}
