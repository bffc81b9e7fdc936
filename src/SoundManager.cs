/*
 * Plays and stops a fixed set of AudioSources chosen by the Sound enum. GetInstance finds the
 * scene's SoundManager the first time and caches it, and Start keeps the object alive across scene
 * loads. Music and longer sounds are started only when not already playing, so repeated calls
 * don't restart them. Short effects restart on every call. THUNDER picks one of three clips at
 * random.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Each enum value is handled only by its matching branch in Play and StopSound; a new value
	/// without branches there is silently ignored.
	/// </summary>
	public enum Sound{RAIN, THUNDER, MENU_BG, COMPLETE, BG_MUSIC2, SILLYLAUGH,COIN,PANIC,ZOOMON,ZOOMIN,ZOOMOFF,HITIMPACT, PARTSSCATTER,ButtonPress,FireSound,CROWDCHEER,HOVERSTART,HOVER,HOVERSTOP,CHECKPOINT};
	public static SoundManager INSTANCE;
	//editor variables
	
	public AudioSource Rain;
	public AudioSource Thunder1;
	public AudioSource Thunder2;
	public AudioSource Thunder3;
	public AudioSource MenusBG;
	public AudioSource BGMusic2;
	public AudioSource Complete;
	public AudioSource SillyLaugh;
	public AudioSource coin;
	public AudioSource CrowdPanic;
	public AudioSource ZoomOn;
	public AudioSource ZoomIn;
	public AudioSource ZoomOff;
	public AudioSource HitImpact;
	public AudioSource PartsScatter;
	public	AudioSource typeSound;
	public	AudioSource ButtonPress;
	public	AudioSource FireSound;
	public	AudioSource CrowdCheer;
	public	AudioSource HoverStart;
	public	AudioSource Hover;
	public	AudioSource HoverStop;
	public	AudioSource CheckPoint;
	
	
	/// <summary>
	/// Start does not set INSTANCE, so the first call searches the scene; it returns null if no
	/// SoundManager exists.
	/// </summary>
	public static SoundManager GetInstance()
	{
		if (INSTANCE == null) {
			INSTANCE = FindObjectOfType<SoundManager>();
		}
		return INSTANCE;
	}
	
	// Use this for initialization
	void Start () {
		// Keeps this object, and its AudioSources, playing through scene changes.
		DontDestroyOnLoad(gameObject);
	}
	
	//play sound in list
	public void Play(Sound sound)
	{
		if (sound == Sound.RAIN) {
			Rain.Play();
		}
		
		else if (sound == Sound.THUNDER) {
			// Random.Range with ints excludes the maximum, giving 1–9: 3, 6 and 9 play Thunder1;
			// 1, 4 and 7 play Thunder2; 2, 5 and 8 play Thunder3, three chances in nine each.
			int rand = Random.Range(1, 10);
			if(rand%3 == 0)
			{
				Thunder1.Play();
			}
			else if(rand%3 == 1)
			{
				Thunder2.Play();
			}
			else if(rand%3 == 2)
			{
				Thunder3.Play();
			}
		}
		
		else if (sound == Sound.MENU_BG) {
			// The isPlaying check stops a repeated request from restarting the track from the
			// beginning.
			if (!MenusBG.isPlaying) {
				MenusBG.Play();
			}
		}
		else if (sound == Sound.BG_MUSIC2) {
			if (!BGMusic2.isPlaying) {
				BGMusic2.Play();
			}
		}
		else if (sound == Sound.COMPLETE) {
			if (!Complete.isPlaying) {
				Complete.Play();
			}
		}
		else if (sound == Sound.SILLYLAUGH) {
			if (!SillyLaugh.isPlaying) {
				SillyLaugh.Play();
			}
		}
		else if (sound == Sound.COIN) {
			if (!coin.isPlaying) {
				coin.Play();
			}
		}
		else if (sound == Sound.PANIC) {
			if (!CrowdPanic.isPlaying) {
				CrowdPanic.Play();
			}
		}
		else if (sound == Sound.ZOOMON) {
			if (!ZoomOn.isPlaying) {
				ZoomOn.Play();
			}
		}
		else if (sound == Sound.ZOOMIN) {
			if (!ZoomIn.isPlaying) {
				ZoomIn.Play();
			}
		}
		else if (sound == Sound.ZOOMOFF) {
			if (!ZoomOff.isPlaying) {
				ZoomOff.Play();
			}
		}
		else if (sound == Sound.HITIMPACT) {
			// These effects have no isPlaying check, so each call restarts the source and cuts off
			// a sound still playing.
			HitImpact.Play();
		}
		else if (sound == Sound.PARTSSCATTER) {
			PartsScatter.Play();
		}
		else if (sound == Sound.ButtonPress) {
			ButtonPress.Play();
		}
		else if (sound == Sound.FireSound) {
			FireSound.Play();
		}
		else if (sound == Sound.CROWDCHEER) {
			CrowdCheer.Play();
		}
		else if (sound == Sound.HOVERSTART) {
			HoverStart.Play();
		}
		else if (sound == Sound.HOVER) {
			Hover.Play();
		}
		else if (sound == Sound.HOVERSTOP) {
			HoverStop.Play();
		}
		else if (sound == Sound.CHECKPOINT) {
			CheckPoint.Play();
		}
	}
	
	//pause sound in list
	public void StopSound(Sound sound){
		if (sound == Sound.RAIN) {
			Rain.Stop();
		}
		
		else if (sound == Sound.THUNDER) {
			// All three thunder sources are stopped because Play does not record which one it
			// chose.
			Thunder1.Stop();
			Thunder2.Stop();
			Thunder3.Stop();
		}
		
		else if (sound == Sound.MENU_BG) {
			MenusBG.Stop();
		}
		else if (sound == Sound.COMPLETE) {
			Complete.Stop();
		}
		else if (sound == Sound.BG_MUSIC2) {
			BGMusic2.Stop();
		}
		else if (sound == Sound.SILLYLAUGH) {
			SillyLaugh.Stop();
		}
		else if (sound == Sound.COIN) {
			coin.Stop();
		}
		else if (sound == Sound.PANIC) {
			CrowdPanic.Stop();
		}
		else if (sound == Sound.ZOOMON) {
			ZoomOn.Stop();
		}
		else if (sound == Sound.ZOOMIN) {
			ZoomIn.Stop();
		}
		else if (sound == Sound.ZOOMOFF) {
			ZoomOff.Stop();
		}
		else if (sound == Sound.HITIMPACT) {
			HitImpact.Stop();
		}
		else if (sound == Sound.PARTSSCATTER) {
			PartsScatter.Stop();
		}
		else if (sound == Sound.ButtonPress) {
			ButtonPress.Stop();
		}
		else if (sound == Sound.FireSound) {
			FireSound.Stop();
		}
		else if (sound == Sound.CROWDCHEER) {
			CrowdCheer.Stop();
		}
		else if (sound == Sound.HOVERSTART) {
			HoverStart.Stop();
		}
		else if (sound == Sound.HOVER) {
			Hover.Stop();
		}
		else if (sound == Sound.HOVERSTOP) {
			HoverStop.Stop();
		}
		else if (sound == Sound.CHECKPOINT) {
			CheckPoint.Stop();
		}
		
	}
	
	//stop sounds on play lists
	public void StopAllSounds(){
		// Stops every source that Play can start, including all three thunder clips.
		Rain.Stop();
		Thunder1.Stop();
		Thunder2.Stop();
		Thunder3.Stop();
		MenusBG.Stop();
		Complete.Stop();
		BGMusic2.Stop();
		SillyLaugh.Stop();
		coin.Stop();
		CrowdPanic.Stop();
		ZoomOn.Stop();
		ZoomIn.Stop();
		ZoomOff.Stop();
		HitImpact.Stop();
		PartsScatter.Stop();
		ButtonPress.Stop();
		FireSound.Stop();
		CrowdCheer.Stop();   
		HoverStart.Stop();
		Hover.Stop();
		HoverStop.Stop();
		CheckPoint.Stop();
	}


}
