/*
 * Breaks a wall after repeated hits. Each collision with a hammer- or rod-tagged collider plays
 * the shared wall-break sound, spawns the hammer particle effect at the first contact point and
 * lowers a strength counter that starts at 3. Once strength is used up, the next collision of any
 * kind frees the rigidbody to physics and turns this component off. Start must run first, because
 * it caches the sound source and the effect prefab.
 */
using UnityEngine;


public class Wallbreak:MonoBehaviour {

    // #region Variable Declaration
    private GameObject Effect;
    private AudioSource wall_break_sound;
    private float Wall_Strenght = 3;
    // #endregion
    // Use this for initialization
    void Start () {
        wall_break_sound = GameObject.FindGameObjectWithTag ("WallBreakSound").GetComponent<AudioSource>();
        gameObject.GetComponent<Rigidbody> ().inertiaTensor = new Vector3 (1, 1, 1);
        Effect = (GameObject)Resources.Load ("particleEffects/HammerEffect", typeof(GameObject));
    }
    
    // Update is called once per frame
    void Update () {
        
    }
    void FixedUpdate()
    {
        
    }
    private void OnCollisionEnter(Collision col)
    {
        // The strength check comes before the hit check, so the third hit only lowers strength
        // from 1 to 0. The wall is released on the collision after that one.
        if (Wall_Strenght <= 0) {
            gameObject.GetComponent<Rigidbody> ().isKinematic = false;
            gameObject.GetComponent<Wallbreak> ().enabled = false;
        }
        if (col.collider.gameObject.tag == Constants.TANK3D_TAG_HAMMER || col.collider.gameObject.tag == Constants.TANK3D_TAG_ROD) {
            // play Breaking Sound
            wall_break_sound.Play();
            // launch Particle Effect 
            GameObject effect = GameObject.Instantiate (Effect) as GameObject;

            effect.transform.position = col.contacts [0].point;
            // Decrement wall breaking strenght
            Wall_Strenght--;
        }
        
    }
}
