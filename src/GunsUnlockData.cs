/*
 * GunData holds one gun's id, name, currency, price, unlock flag and stats, with fixed maximum
 * values beside them. GunsUnlockData holds a static table from gun key to value that is shared by
 * every instance.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GunData
{
    /// <summary>
    /// Range only limits the Inspector sliders; values set from code are not clamped.
    /// </summary>
    [Range(1, 12)]
    public int id;

    public string name;

    [Range(1, 2)]
    public int currency;

    public int price;
    public bool isUnlocked;

    [Range(1, 350)]
    public int GunDamage;
    [Range(1, 75)]
    public int GunStability;
    [Range(1, 8)]
    public int GunClipSize;
    [Range(1, 15)]
    public float GunZoom;
    [Range(1, 2)]
    public float GunRateOfFire;

    //max data that can be in a gun
    public int maxGunDamage = 350;
    public int maxGunStability = 75;
    public int maxGunClipSize = 8;
    public int maxGunZoom = 15;
    public int maxGunRateOfFire = 2;


}



public class GunsUnlockData : MonoBehaviour
{
    public static int maxKeys = 10;
    /// <summary>
    /// Keys run in three blocks of four, 1–4, 13–16 and 26–29, each mapped to 1.
    /// </summary>
    public static Dictionary<int, int> _GunsUnlockData = new Dictionary<int, int>(){
        {1,1},{2,1},{3,1},{4,1},
        {13,1},{14,1},{15,1},{16,1},
        {26,1},{27,1},{28,1},{29,1},
    };

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
