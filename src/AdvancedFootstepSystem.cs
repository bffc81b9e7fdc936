using UnityEngine;

// Class for storing texture names that play same sounds, you will need one of these for
// each group of texture sounds
[System.Serializable]
public class TextureGroup
{
	public Texture[] textures;                  // Array of textures that should play same sound
	public AudioClip[] moveClips;               // Foot step sound if walking on any of these textures
	public AudioClip[] jumpClips;               // Sound when jumping and landing on any of these textures
	public AudioClip[] landingClips;            // Sound when landing from a jump
}

// Class for storing Stride distance to texture groups
// editor usefulness
[System.Serializable]
public class StrideToSound
{
	public float maxStrideSpeed = 5.0f;         // Maximum speed we can use for this stide and all below
	public float strideLength = 2.0f;           // How long a stride will be at this maximum speed
	public TextureGroup[] textureGroups;        // Array of sound/texture groups available at this stride rate
}

// Class for controlling sound source information
class FootStepSoundController
{
	public int whichAudio;                      // Which of the audio sources is next to play
	public AudioSource[] audioSources;          // All available AudioSources on FootObj
	public int lastClipIndex = -1;              // Used for nonconsecutive 
	public Vector3 lastPos;                     // Position of last played sound
	public Transform trans;                     // Transform whose position is recorded when a sound plays
	public bool footGrounded;                   // Used for single footed style
	public float originalVolume = 1.0f;         // Used for controlling volume
	
	public FootStepSoundController( Transform t, AudioSource[] asrcs )
	{
		trans = t;
		audioSources = asrcs;
		if (asrcs.Length > 0)
			originalVolume = asrcs[0].volume;
	}
	
	// Play AudioClip from next available AudioSource if there is a free one
	public bool Step(AudioClip clip, float volume)
	{
		bool step = false;
		int ndx = 0;
		if (audioSources == null)
			return false;
			
		for( int i = 0; i < audioSources.Length; ++i )
		{	
			ndx = ( i + this.whichAudio ) % audioSources.Length;
			if( !this.audioSources[ndx].isPlaying )
			{
				step = true;
				++(this.whichAudio);
				(this.whichAudio) %= this.audioSources.Length;
				break;
			}
		}
		
		if( step )
		{
			this.audioSources[ndx].clip = clip;
			
			// stop making sounds if getting ridiculous
			if (audioSources[ndx].isPlaying == false)
				this.audioSources[ndx].PlayOneShot(clip, volume);
			this.lastPos = this.trans.position;
		}
		else
			Debug.LogWarning( "AdvancedFootstepSystem: Out of available audio sources, consider adding more Foot Audio Objects" );
		
		return step;
	}
}

public class AdvFootstepSystem : MonoBehaviour
{
	public StrideToSound[] mapStrideToTextureGroups;	// All the sounds and how they are played here
	public ChoiceType   choiceType;						// If multiple textures, use most prevelant or one randomly?
	public AudioClip[]  defaultMoveClips;				// Default sounds when walking
	public AudioClip    defaultJumpClip;				// Default sound for pushing off	
	public AudioClip    defaultLandClip;				// Default sound for landing
	public bool         singleFoot;						// Caters specfically to single feet systems ala 2D platformers
	public bool         nonConsecutive;					// Whether we don't want the same footstep to play twice in a row
	public float        volumeVariance;					// A little random variance so not every step is the same volume
	public bool         fasterIsLouder;					// Speed ties into volume level

	public float maxCheckLength = 1.2f;					// Raycast length
	public float minVelocity = 0.01f;					// Minimum velocity to play sound
	public float initialSilence = 1.0f;					// How long to wait before we play any sounds

	float maxVelocityGiven = 1.0f;						// Max velocity you will give this game
	Vector3 footLastPos;								// Used for singlefoot
	Vector3 playerLastPos;								// Used to calculate velocity
	float curVelocity;									// Current velocitys
	FootStepSoundController footController;				// AudioSource pool controller				
	
	// Cache
	CharacterController charController;					// Used for unity character controller
	bool wasGrounded;									// Used for determining if landing or jumping
	bool warned;										// Used for determining if we can find appropriate object to 
														//  attach move/jump/land sound to

	// Setup initial vars
	void Start()
	{		
		footController = new FootStepSoundController( this.transform, this.GetComponentsInChildren<AudioSource>() );
		playerLastPos = transform.position;
		charController = GetComponent<CharacterController>();
		if (charController == null)
			charController = transform.root.GetComponentInChildren<CharacterController>();
		
		if (charController != null)
			wasGrounded = charController.isGrounded;

		if (fasterIsLouder && mapStrideToTextureGroups.Length > 0)
		{
			// Find max speed player can go
			for( int i = 0; i < mapStrideToTextureGroups.Length; ++i )
			{
				if (mapStrideToTextureGroups[i].maxStrideSpeed > maxVelocityGiven)
					maxVelocityGiven = mapStrideToTextureGroups[i].maxStrideSpeed;
			}
		}
	}

	void Update()
	{
		if (warned == true)
			return;
		
		// Velocity = distance / time
		float velocity = (playerLastPos - transform.position).magnitude;
		if (velocity > minVelocity)
			curVelocity = (playerLastPos - transform.position).magnitude / Time.deltaTime;
		else
			curVelocity = 0.0f;
		
		playerLastPos = transform.position;
		
		if (Time.timeSinceLevelLoad < initialSilence)
		{
			if (singleFoot)
			{
				RaycastHit hit;
				if (Physics.Raycast(transform.position, -Vector3.up, out hit, maxCheckLength))
					footController.footGrounded = true;
			}
			else
			if (charController)
				wasGrounded = charController.isGrounded;

			return;
		}

		// Check grounded state for non character controllers (ala singleFoot)
		if ( this.footController != null && this.footController.audioSources != null )
			this.CheckFoot( ref this.footController, 0 );
			
		// Check landing/jumping
		if (charController)
		{
			if (wasGrounded == true && charController.isGrounded == false)
				this.CheckFoot(ref this.footController, 1 );
			else
			if (wasGrounded == false && charController.isGrounded == true)
				this.CheckFoot(ref this.footController, -1 );

			wasGrounded = charController.isGrounded;
		}
	}

	bool CheckFoot(ref FootStepSoundController footSoundController, int zDir )
	{
		bool success = false;
		float length = ( this.transform.position - footSoundController.lastPos ).magnitude;
		int strideIndex = -1;
		int i;

		// Determine stride speed, we will assume if there is no structure, player uses default
		if( this.mapStrideToTextureGroups.Length > 0 )
		{
			for( i = 1; i < this.mapStrideToTextureGroups.Length; ++i )
			{
				if( curVelocity <= this.mapStrideToTextureGroups[i-1].maxStrideSpeed )
					break;
			}
			strideIndex = i-1;	// -1 if undefined range, will cause default to play
		}
		
		if (curVelocity > minVelocity)
		{
			if (singleFoot == true || zDir != 0 ||
			    (strideIndex >= 0 && length >= this.mapStrideToTextureGroups[strideIndex].strideLength))
			{
				string texName = null;
				RaycastHit hit;
	
				if (Physics.Raycast(transform.position, -Vector3.up, out hit, maxCheckLength))
				{
					if (singleFoot == true && footSoundController.footGrounded == true)
						return false;
					
					footSoundController.footGrounded = true;
					
					if (strideIndex == -1)		// Default footsteps
					{
						success = PlayStepSound( ref footSoundController, strideIndex, -1, zDir);
					}
					else
					// There should be a script attached with all the needed information
					if (hit.collider.GetComponent<TerrainCollider>() != null)
					{
						Terrain terrain 		= hit.collider.GetComponent<Terrain>();
						TerrainData terrainData = terrain.terrainData;
						int mapX 				= (int)((transform.position.x - hit.transform.position.x) / terrainData.size.x * terrainData.alphamapWidth);
						int mapZ 				= (int)((transform.position.z - hit.transform.position.z) / terrainData.size.z * terrainData.alphamapHeight);
						float[,,] splatmapData	= terrainData.GetAlphamaps( mapX, mapZ, 1, 1);
						float[] cellMix			= new float[splatmapData.GetUpperBound(2) + 1];

						// Calculate mix of textures at this location
						for (int j = 0; j < cellMix.Length; ++j)
							cellMix[j] = splatmapData[0, 0, j];

						// Determine the tetxure we will use
						if (this.choiceType == ChoiceType.Higher)
						{
							float max = 0.0f;
							int maxIndex = 0;
							
							for (int j = 0; j < cellMix.Length; ++j)
							{
								// Find texture with highest mix
								if (cellMix[j] > max)
								{
									maxIndex = j;
									max = cellMix[j];
								}
							}
							
							texName = terrainData.splatPrototypes[maxIndex].texture.name;
						}
						else
						{
							int j = 0;

							// Pick one texture based on equal or 
							for (j = 1; j < cellMix.Length;++j)
								cellMix[j] += cellMix[j - 1];

							float rand = Random.value;
							// Pick winner
							for (j = 0; j < cellMix.Length; ++j)
							{
								if (rand < cellMix[j])
									break;
							}
							
							if (j >= cellMix.Length)
								j = cellMix.Length - 1;
							
							texName = terrainData.splatPrototypes[j].texture.name;
						}
							
						// Of our texture, find the texture group it belongs to
						//  we have to check each element since a texture
						//  can be in multiple groups
						bool found = false;
						for (i = 0; !found && i < this.mapStrideToTextureGroups[strideIndex].textureGroups.Length; ++i)
						{
							for (int j = 0; j < this.mapStrideToTextureGroups[strideIndex].textureGroups[i].textures.Length; ++j)
							{
								if (this.mapStrideToTextureGroups[strideIndex].textureGroups[i].textures[j].name == texName)								
								{
									found = true;
									i--;
									break;
								}

							}
						}
						
						// If out of range, we will use default footsteps
						success = PlayStepSound( ref footSoundController, strideIndex, i , zDir);
					}
					else
					{
						Renderer rend = hit.collider.GetComponent<Renderer>();

						if (rend != null)
						{
							if (rend.material != null && rend.material.mainTexture != null)
								texName = rend.material.mainTexture.name;
							
							// Out of range will play default when calling PlayStepSound
							i = this.mapStrideToTextureGroups[strideIndex].textureGroups.Length;
							if (texName != null && texName != string.Empty)
							{
								bool found = false;
								for (i = 0; !found && i < this.mapStrideToTextureGroups[strideIndex].textureGroups.Length; ++i)
								{
									for (int j = 0; j < this.mapStrideToTextureGroups[strideIndex].textureGroups[i].textures.Length; ++j)
									{
										if (this.mapStrideToTextureGroups[strideIndex].textureGroups[i].textures[j].name == texName)															{
											found = true;
											i--;
											break;
										}
									}
								}
							}
							
							success = PlayStepSound( ref footSoundController, strideIndex, i, zDir );
						}
					}
				}
				else
				if (footSoundController.footGrounded == true)
					footSoundController.footGrounded = false;
			}	
		}

		return success;
	}
	
	bool PlayStepSound(ref FootStepSoundController footSoundController, int strideIndex, int i, int zDir)
	{
		bool play = false;

		if (strideIndex < 0 ||	// This will always play default
		    i == this.mapStrideToTextureGroups[strideIndex].textureGroups.Length ||
		    mapStrideToTextureGroups[strideIndex].textureGroups[i].moveClips.Length == 0 )	// Not defined, default
		{
			if (zDir == 0)
				play = PickAndPlay(this.defaultMoveClips, footSoundController );
			else
				play = PickAndPlay(new AudioClip[] { zDir > 0 ? this.defaultJumpClip : this.defaultLandClip }, footSoundController );
		}
		else
		if (zDir == 0)		// Walking
			play = PickAndPlay(this.mapStrideToTextureGroups[strideIndex].textureGroups[i].moveClips, footSoundController );
		else
		if (zDir > 0)		// Jumping
			play = PickAndPlay(this.mapStrideToTextureGroups[strideIndex].textureGroups[i].jumpClips, footSoundController );
		else				// Landing
			play = PickAndPlay(this.mapStrideToTextureGroups[strideIndex].textureGroups[i].landingClips, footSoundController );
		
		return play;
	}

	// Pick a random valid clip from array. Valid clips are AudioClips that are not null and if we want
	//  for nonconsecutive we will not play the sound that was just played
	bool PickAndPlay(AudioClip[] clips, FootStepSoundController footSoundController)
	{
		if( clips.Length > 0 )
		{
			int i = Random.Range(0, clips.Length);
			while (nonConsecutive == true && clips.Length > 1 && i == footSoundController.lastClipIndex)
				i = Random.Range(0, clips.Length);
			
			footSoundController.lastClipIndex = i;
			float vol = footSoundController.originalVolume;
			float variance = Random.Range(-volumeVariance, volumeVariance);

			// Velocity ties into volume
			if (fasterIsLouder == true)
			{
				// Player going faster than max expected velocity automatically goes to volume 1.0
				if (curVelocity  > this.maxVelocityGiven)
				{
					vol = 1.0f;
				}
				else
				{
					float volume = this.curVelocity / this.maxVelocityGiven;
					vol += (1.0f - vol) * volume;
					variance = variance / 2.0f + (variance / 2.0f) * volume;
				}
			}
			
			vol = Mathf.Clamp(vol + variance, 0, 1.0f);
			return footSoundController.Step(clips[i], vol);
		}
		
		return false;
	}	
}
