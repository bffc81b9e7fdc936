/*
 * Plays a shared sound and spawns a hammer particle effect at this object's position.
 */
using UnityEngine;

public class VaultSound : MonoBehaviour
{
    GameObject Effect;
	void Start ()
    {
        // Loaded once from a Resources folder, so play_valut_sound needs Start to have run first.
        Effect =(GameObject) Resources.Load("particleEffects/HammerEffect", typeof(GameObject));
	}
	
	void Update ()
    {
	
	}
    public void play_valut_sound()
    {
        // Looks up the object tagged VaultSound on every call.
        GameObject.FindGameObjectWithTag("VaultSound").GetComponent<AudioSource>().Play();
        GameObject obj = (GameObject)Instantiate(Effect);
        obj.transform.position = this.transform.position;
    }
}
