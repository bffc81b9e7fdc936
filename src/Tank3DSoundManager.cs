/*
 * Plays and stops AudioSources chosen by the Sound enum. Play does nothing when the sound
 * preference is off, and exceptions thrown while playing or stopping are logged, not rethrown.
 */
using UnityEngine;
using System.Collections;

public class Tank3DSoundManager : MonoBehaviour {

	public AudioSource TurretFire;
	public AudioSource TankFire;
	public AudioSource HitExplosion;
	public AudioSource Garage;
	public AudioSource TankMove;
	public AudioSource Purchase;

	public enum Sound
	{
		TurretFire,
		TankFire,
		HitExplosion,
		Garage,
		TankMove,
		Purchase
	}
	float MoveVolume = 0.6f;
	void Start () {
	
	}
	
	void Update () {
	
	}
	public void Play (Sound sound) {
        if (!PreferenceManager.getSoundStatus ()) {
			return;
		}

		try {
			
			if (sound == Sound.TurretFire) {
				TurretFire.PlayOneShot(TurretFire.clip);
			}
			if (sound == Sound.TankFire) {
				TankFire.PlayOneShot(TankFire.clip);
			}
			if (sound == Sound.HitExplosion) {
				HitExplosion.PlayOneShot(HitExplosion.clip);
			}
			if (sound == Sound.Garage) {
				// Garage plays twice: 0.5 s after the call, then 3 s after that.
				StartCoroutine(DelayedPlay(Garage,0.5f,3f));
			}
			if (sound == Sound.TankMove) {
				// Starting TankMove only when idle lets callers invoke Play every frame without
				// restarting it.
				if (!TankMove.isPlaying)
					TankMove.Play();
			}
			if (sound == Sound.Purchase) {
				Purchase.PlayOneShot(Purchase.clip);
			}
		}
		catch(System.Exception e)
		{
			Debug.Log(e.Message);
		}
	}
	IEnumerator DelayedPlay(AudioSource clip,float time,float time2)
	{
		yield return new WaitForSeconds(time);
		clip.PlayOneShot (clip.clip);
		yield return new WaitForSeconds(time2);
		clip.PlayOneShot (clip.clip);
	}
	/// <summary>
	/// Stop does not check the sound preference, and it has no branch for Purchase.
	/// </summary>
	public void Stop (Sound sound) {
		try {
			
			if (sound == Sound.TurretFire) {
				TurretFire.Stop();
			}
			if (sound == Sound.TankFire) {
				TankFire.Stop();
			}
			if (sound == Sound.HitExplosion) {
				HitExplosion.Stop();
			}
			if (sound == Sound.Garage) {
				Garage.Stop();
			}
			if (sound == Sound.TankMove) {
				TankMove.Stop();
			}
		}
		catch(System.Exception e)
		{
			Debug.Log(e.Message);
		}
	}
}
