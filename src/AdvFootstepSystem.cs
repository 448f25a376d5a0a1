/*
 * Plays footstep, jump and landing sounds that depend on the ground surface. Update measures speed
 * from the change in position and stays silent for initialSilence seconds. After that it calls
 * CheckFoot for a step (zDir 0), and for take-off (1) or landing (-1) when the
 * CharacterController's grounded state flips. CheckFoot picks a stride band by speed, raycasts
 * down, gets the ground texture name from the terrain splat weights or the renderer, and finds the
 * matching TextureGroup. PlayStepSound picks the clip array, PickAndPlay picks a clip and volume,
 * and FootStepSoundController plays it on an idle AudioSource.
 */
using UnityEngine;

	/// <summary>
	/// Stores a list of audio textures that belong together in a group (e.g. concrete group might have lots of different versions)
	/// </summary>
	[System.Serializable]
	public class TextureGroup{
		/// <summary>
		/// Base name of the group if any one texture is contained in our texture list
		/// </summary>
		public string name;
		/// <summary>
		/// Names of textures that we'll use to flag this texture group
		/// </summary>
		public Texture2D[] textures;
		/// <summary>
		/// Array of footstep AudioClips we want to use for movement
		/// </summary>
		public AudioClip[] moveClips;
		/// <summary>
		/// Array of footstep AudioClips we want to use for jumping
		/// </summary>
		public AudioClip[] jumpClips;
		/// <summary>
		/// Array of footstep AudioClips we want to use for landing
		/// </summary>
		public AudioClip[] landingClips;
	}
	
	/// <summary>
	/// Stores an array of texture groups for a set stride length
	/// </summary>
	[System.Serializable]
	public class StrideToSound{
		// Helpful for inspector readout
		public string name;
		// How far apart do we want footstep sounds -1 means every frame
		public float strideLength;
		// How fast is the player (should be CharacterController length)
		public float maxStrideSpeed;
		// Array of texture->sound game objects
		public TextureGroup[] textureGroups;
	}
	
	/// <summary>
	/// Main script to add to object. This connects the texture groups with stride lengths and handles sounds
	/// </summary>
	/// 
	/// Example usage:
	/// With slow movement, don't play any movement sounds (i.e. stealth)
	/// With medium movement, do a softer sound
	/// With fast movement, do a louder sound
	///         
	/// Example Usage:
	/// Add to FPSController or any object with a CharacterController
	/// 
	/// To tell when character is moving, this script needs to check against the
	/// CharacterController's speed (velocity).
	/// Need to assign a map of which texture groups will use different stride lengths
	/// StideLengths should be sorted from lowest to highest speed
	/// If an object uses CharacterController and only needs Land/Jump sounds
	/// Set all strides to -1 since it is not needed
	/// 
	/// </summary>
	
	class FootStepSoundController {
		/// <summary>
		/// Pool of sources; Step rotates through them so that overlapping sounds can play together.
		/// </summary>
		public AudioSource[] audioSources;
		/// <summary>
		/// Index of the last clip played, -1 before any sound. PickAndPlay compares against it even
		/// when the next clip array differs.
		/// </summary>
		public int lastClipIndex = -1;
		/// <summary>
		/// Position of the last played sound; CheckFoot measures stride distance from here. It
		/// starts as the zero vector, so the first stride is measured from the world origin.
		/// </summary>
		public Vector3 lastPos;
		/// <summary>
		/// Index where the search for an idle source begins, always kept below the number of
		/// sources.
		/// </summary>
		public int whichAudio;
		public Transform trans;
		/// <summary>
		/// Base volume read from the first source at construction; 1 when there are no sources.
		/// </summary>
		public float originalVolume = 1;
		/// <summary>
		/// Set when the downward ray hits ground and cleared when it misses. With singleFoot, it
		/// blocks further sounds until the ray has left the ground.
		/// </summary>
		public bool footGrounded = false;
		
		public FootStepSoundController(Transform t, AudioSource[] asrcs)
		{
			trans = t;
			audioSources = asrcs;
			if (asrcs.Length > 0)
				originalVolume = asrcs[0].volume;
		}
		
		/// <summary>
		/// Plays the clip on the first idle source, searching from whichAudio, and returns whether
		/// one was found. If every source is busy, nothing plays and lastPos stays put, so the
		/// stride test passes again next frame. Example with 3 sources and whichAudio 1: it tries
		/// 1, 2, then 0; if 2 is idle it plays there and whichAudio becomes 2.
		/// </summary>
		public bool Step(AudioClip clip, float volume)
		{
			bool played = false;
			int chosenAudio = 0;
			
			// An empty array skips the loop and returns false, so the modulo below never divides
			// by zero.
			if (audioSources == null)
				return false;
			
			// go through and try not to use the same audio as last time
			for (int i=0; i < audioSources.Length; i++)
			{
				chosenAudio = (i + whichAudio) % audioSources.Length;
				if (!audioSources[chosenAudio].isPlaying) {
					played = true;
					whichAudio++;
					whichAudio = whichAudio % audioSources.Length;
					break;
				}
			}
			
			// if we're all already playing..Just reuse the same one we last used
			if (played) {
				audioSources[chosenAudio].clip = clip;
				if (!audioSources[chosenAudio].isPlaying)
				{
					audioSources[chosenAudio].PlayOneShot(clip, volume);
				}
				// Stride distance is reset only when a sound actually played.
				lastPos = trans.position;
			}
			
			return played;
		}
	}
	
	public class AdvFootstepSystem : MonoBehaviour
	{
		/// <summary>
		/// Stride bands, expected in ascending maxStrideSpeed order.
		/// </summary>
		public StrideToSound[] mapStrideToTextureGroups;
		
		// how far we'll look for a collider below our feet
		public float maxCheckLength = 1.2f;
		// lowest value we'll consider for being deemed to be moving (ie. won't play sounds if slower than this)
		public float minVelocity = .01f;
		/// <summary>
		/// Seconds after level load during which Update only records grounded state, so a landing
		/// at spawn is not heard.
		/// </summary>
		public float initialSilence = 1;
		
		// Whether we want to differentiate the stride sounds or just play for Left and Right feet
		public bool singleFoot;
		/// <summary>
		/// When true, PickAndPlay rerolls so that the same clip index is never chosen twice in a
		/// row, provided there are at least two clips.
		/// </summary>
		public bool nonConsecutive;
		/// <summary>
		/// Half-width of the random offset added to the volume before it is clamped to 0..1.
		/// </summary>
		public float volumeVariance;
		/// <summary>
		/// Raises volume toward 1 in proportion to speed over the highest maxStrideSpeed.
		/// </summary>
		public bool fasterIsLouder;
		
		private Vector3 footLastPos;
		private Vector3 playerLastPos;
		private float curVelocity;
		
		// controls playing sounds (left vs right feet)
		private FootStepSoundController footController;
		
		// audio if no texture matches
		public ChoiceType choiceType;
		public AudioClip[] defaultMoveClips;
		public AudioClip defaultJumpClip;
		public AudioClip defaultLandClip;
		
		private CharacterController charController;
		/// <summary>
		/// Speed treated as full volume; it stays 1 unless Start finds a larger maxStrideSpeed.
		/// </summary>
		private float maxVelocityGiven = 1;
		/// <summary>
		/// Grounded state from the previous frame; a change triggers a jump or landing sound.
		/// </summary>
		private bool wasGrounded;
		
		bool warned = false;
		
		void Start()
		{
			// GetComponentsInChildren also includes sources on this object itself.
			footController = new FootStepSoundController(transform, GetComponentsInChildren<AudioSource>());
			
			playerLastPos = transform.position;
			
			charController = GetComponent<CharacterController>();
			if (charController == null)
			{
				// Falls back to any CharacterController under the root, so this component can sit
				// on a child object.
				charController = transform.root.GetComponentInChildren<CharacterController>();
			}
			
			// Seeding the grounded state prevents a false landing sound on the first frame.
			if (charController != null)
				wasGrounded = charController.isGrounded;
			
			// Example: bands with maxStrideSpeed 2, 5 and 8 give maxVelocityGiven 8; if every band
			// is below 1, it stays 1.
			if (fasterIsLouder && mapStrideToTextureGroups.Length > 0)
			{
				for (int i=0; i < mapStrideToTextureGroups.Length; i++)
				{
					if (mapStrideToTextureGroups[i].maxStrideSpeed > maxVelocityGiven)
						maxVelocityGiven = mapStrideToTextureGroups[i].maxStrideSpeed;
				}
			}
		}
		
		void Update()
		{
			// don't check anymore!
			if (warned)
				return;
			
			float playerMoveDist;
			RaycastHit hitInfo;
			
			// Speed is this frame's distance over deltaTime; moving less than minVelocity counts
			// as standing still. Example: 0.1 units in 0.02 s gives a speed of 5.
			playerMoveDist = (playerLastPos - transform.position).magnitude;
			// calculate our current speed
			if (playerMoveDist > minVelocity)
				curVelocity = (playerLastPos - transform.position).magnitude/Time.deltaTime;
			else
				curVelocity = 0;
			playerLastPos = transform.position;
			
			// set whether our feet are on ground or not (so that stepping sounds don't play
			if (Time.timeSinceLevelLoad < initialSilence)
			{
				if (singleFoot)
				{
					// Marking the foot grounded here means singleFoot mode does not play a sound
					// for the ground it is already standing on when the silence ends.
					if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo, maxCheckLength))
						footController.footGrounded = true;
				}
				else
				{
					if (charController)
					{
						wasGrounded = charController.isGrounded;
					}
				}
				
				return;
			}
			
			if (footController != null && footController.audioSources != null)
			{
				CheckFoot(ref footController, 0);
			}
			
			// check to see if we're transitioning between land and air so we can play jump/land sounds
			if (charController)
			{
				// Take-off plays jump clips and touchdown plays landing clips; inside CheckFoot
				// both still need curVelocity above minVelocity.
				if (wasGrounded && !charController.isGrounded)
				{
					CheckFoot(ref footController, 1);
				} 
				else if (!wasGrounded && charController.isGrounded)
				{
					CheckFoot(ref footController, -1);
				}
				wasGrounded = charController.isGrounded;
			}
			
			return;
		}
		
		// Check a specific foot, see if we're connected with the ground
		bool CheckFoot(ref FootStepSoundController footSoundController, int zDir)
		{
			// Returns whether a sound played; zDir 0 is a step, 1 is a jump and -1 is a landing.
			bool played = false;
			int strideIndex = -1;
			int i;
			float foundStride;
			string tName = null;
			RaycastHit hitInfo;
			
			// get distance we've moved
			foundStride = (transform.position - footSoundController.lastPos).magnitude;
			
			// get the highest stride mapping that's lower than our currenty velocity
			// then check if we're overstepped our stride length (if we have one set)
			// to know when to play
			if (mapStrideToTextureGroups.Length > 0)
			{
				// Stops at the first i where curVelocity is at most band i's max and uses band i-1.
				// Example with maxStrideSpeed 2, 5, 8 at speed 4 or at speed 1: i=1 matches, so
				// strideIndex is 0. Speed 9 matches nothing, i ends at 3, and strideIndex is 2.
				// With a single band, strideIndex is 0.
				for (i=1; i < mapStrideToTextureGroups.Length; i++)
				{
					if (curVelocity <= mapStrideToTextureGroups[i].maxStrideSpeed)
						break;
				}
				
				strideIndex = i-1;
			}
			
			// check if we're moving fast enough to warrant a step sound (in case we're stopped)
			if (curVelocity > minVelocity)
			{
				// we pass all our little checks to play a footstep sound:
				// 1) we're using a single foot system OR char controller isn't grounded
				// 2) we've moved a stride length
				// 3) we're checking at least once per frame
				//		Note: even if you're moving really fast and single step is off
				//		it won't know the text or play sounds, which is why we need a 
				//		controller setup which will check which feet is on the ground to play
				if (singleFoot || zDir != 0
				    || (strideIndex >= 0 && foundStride >= mapStrideToTextureGroups[strideIndex].strideLength))
				{
					tName = null;
					if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo, maxCheckLength))
					{
						// In singleFoot mode, only the first hit after the ray has missed plays,
						// giving one sound per ground contact.
						if (singleFoot && footSoundController.footGrounded)
							return false;
						
						footSoundController.footGrounded = true;
						// With no bands configured, PlayStepSound falls back to the default move
						// clips.
						if (strideIndex < 0)
						{
							played = PlayStepSound(ref footSoundController, strideIndex, -1, zDir);
						}
						else
						{
							if (hitInfo.collider.GetComponent<TerrainCollider>() != null)
							{
								Terrain terrain = hitInfo.collider.GetComponent<Terrain>();
								TerrainData terrainData = terrain.terrainData;
								
								// Converts the offset from the terrain origin into an alphamap
								// cell. Example: 50 units into a 200-wide terrain with
								// alphamapWidth 512 gives cell 128.
								int mapX = (int)(((transform.position.x - hitInfo.transform.position.x) / terrainData.size.x) * terrainData.alphamapWidth);
								int mapZ = (int)(((transform.position.z - hitInfo.transform.position.z) / terrainData.size.z) * terrainData.alphamapHeight);
								
								float lastMixVal;
								// Reads one cell; the third dimension holds one weight per splat
								// layer.
								float[,,] splatmapData = terrainData.GetAlphamaps(mapX, mapZ, 1, 1);
								float[] cellMix = new float[splatmapData.GetUpperBound(2) + 1];
								
								for(int n=0; n < cellMix.Length; n++)
								{
									cellMix[n] = splatmapData[0, 0, n];
								}
								
								// Takes the layer with the highest weight. Ties keep the lower
								// index, and all-zero weights give layer 0.
								if (choiceType == ChoiceType.PickBiggest)
								{
									lastMixVal=0;
									int splatIndex = 0;
									
									for ( int index = 0;index < cellMix.Length;index++) {
										if (cellMix[index] > lastMixVal) {
											splatIndex = index;
											lastMixVal = cellMix[index];
										}
									}
									
									tName = terrain.terrainData.splatPrototypes[splatIndex].texture.name;
								}
								else
								{
									int j;
									
									// Running totals let a uniform random value land in layer j
									// with probability equal to its weight. Example: weights 0.2,
									// 0.5, 0.3 become 0.2, 0.7, 1.0, and a value of 0.6 selects
									// layer 1.
									for (j=1; j < cellMix.Length; j++)
									{
										cellMix[j] += cellMix[j-1];
									}
									float rnd = Random.value;
									
									for (j=0; j < cellMix.Length;j++)
									{
										if (rnd < cellMix[j])
											break;
									}
									
									// If the weights sum below 1 and the random value exceeds the
									// total, the last layer is used.
									if (j >= cellMix.Length)
										j = cellMix.Length - 1;
									
									tName = terrain.terrainData.splatPrototypes[j].texture.name;
								}
								
								// Finds the group that lists a texture with this name. The i--
								// undoes the outer loop's increment so that i stays on the match.
								// With no match, i ends at the group count, which PlayStepSound
								// treats as the default case. Here played is only a loop flag; the
								// call below overwrites it.
								for (i = 0; !played && i < mapStrideToTextureGroups[strideIndex].textureGroups.Length; i++)
								{
									for (int j=0; j < mapStrideToTextureGroups[strideIndex].textureGroups[i].textures.Length; j++)
									{
										if (mapStrideToTextureGroups[strideIndex].textureGroups[i].textures[j].name == tName)
										{
											played = true;
											i--;
											break;
										}
									}
								}
								
								played = PlayStepSound(ref footSoundController, strideIndex, i, zDir);
							}
							else
							{
								// Ground that is not terrain uses the main texture of the renderer
								// on the hit collider; a collider without a Renderer plays
								// nothing.
								Renderer rend = hitInfo.collider.GetComponent<Renderer>();
								if (rend != null)
								{
									if (rend.material != null && rend.material.mainTexture != null)
										tName = rend.material.mainTexture.name;
									
									// no texture on the object we hit, use the default
									i = mapStrideToTextureGroups[strideIndex].textureGroups.Length;
									if (tName != null && tName != string.Empty)
									{
										for (i = 0; !played && i < mapStrideToTextureGroups[strideIndex].textureGroups.Length; i++)
										{
											for (int j=0; j < mapStrideToTextureGroups[strideIndex].textureGroups[i].textures.Length; j++)
											{
												if (mapStrideToTextureGroups[strideIndex].textureGroups[i].textures[j].name == tName)
												{
													played = true;
													i--;
													break;
												}
											}
										}
									}
									
									played = PlayStepSound(ref footSoundController, strideIndex, i, zDir);
								}
							}
						}
					}
					else
					{
						// no ground found! resetow the grounded so next step we can check for a step sound again
						if (footSoundController.footGrounded)
							footSoundController.footGrounded = false;
					}
				}
			}
			
			return played;
		}
		
		// uses an attached texture group to play a sound for stepping
		bool PlayStepSound(ref FootStepSoundController footSoundController, int strideIndex, int i, int zDir)
		{
			// Uses band strideIndex and group i. A missing band, an unmatched group (i equal to
			// the group count) or a group without move clips falls back to defaultMoveClips, even
			// for jumps and landings. A matched group with empty jump or landing clips plays
			// nothing.
			bool played = false;
			
			// uh oh! didn't find our textrue! :o
			if (strideIndex < 0 || i == mapStrideToTextureGroups[strideIndex].textureGroups.Length
			    || mapStrideToTextureGroups[strideIndex].textureGroups[i].moveClips.Length == 0)
			{
				played = PickAndPlay(defaultMoveClips, footSoundController);
				
			}
			else if (zDir == 0)
				played = PickAndPlay(mapStrideToTextureGroups[strideIndex].textureGroups[i].moveClips, footSoundController);
			else if (zDir > 0)
				played = PickAndPlay(mapStrideToTextureGroups[strideIndex].textureGroups[i].jumpClips, footSoundController);
			else
				played = PickAndPlay(mapStrideToTextureGroups[strideIndex].textureGroups[i].landingClips, footSoundController);
			
			return played;
		}
		
		bool PickAndPlay(AudioClip[] clips, FootStepSoundController footSoundController)
		{
			// Empty clip arrays play nothing and return false.
			if (clips.Length > 0)
			{
				int rand = UnityEngine.Random.Range(0, clips.Length);
				while(nonConsecutive && clips.Length > 1 && rand == footSoundController.lastClipIndex)
				{
					rand = UnityEngine.Random.Range(0, clips.Length);
				}
				
				footSoundController.lastClipIndex = rand;
				
				float volume = footSoundController.originalVolume;
				float vRand = UnityEngine.Random.Range(-volumeVariance, volumeVariance);
				if (fasterIsLouder)
				{
					if (curVelocity > maxVelocityGiven)
					{
						volume = 1.0f;
					}
					else
					{
						// Example: originalVolume 0.5 at speed 4 with max 8 gives percent 0.5 and
						// volume 0.75. The random offset shrinks to 0.75 of its size, ranging from
						// half at standstill to full at max speed.
						float percent = curVelocity / maxVelocityGiven;
						// move it up (from original) relative to the distance to 1.0f (full volume)
						volume += (1.0f - volume) * percent;
						vRand = vRand/2.0f + (vRand/2.0f)*percent;
					}
				}
				
				// The clamp keeps volume in 0..1 after the offset is added.
				volume = Mathf.Clamp(volume + vRand, 0, 1.0f);
				return footSoundController.Step(clips[rand], volume);
			}
			
			return false;
		}
	}
