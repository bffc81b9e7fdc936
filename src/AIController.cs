/*
 * Runs one enemy's behaviour: Start waits one second, copies tuning from enemyType, finds the
 * target by tag, brings the NavMeshAgent up after a physics step and launches three looping
 * coroutines. FixedUpdateDelay checks every half second whether the target is seen by raycast,
 * then sets isAlert and isNeedToChase or sends a human-fearing animal fleeing through runAway.
 * UpdateDelay, on its own half-second tick once ActivateAfter has passed, acts on those flags
 * through OldEnemyBehaviour, or walks the enemy to the TV in casual mode. RandomAttack plays
 * type-specific attacks at random intervals while isAttacking is set. freezeMe pauses the first
 * two loops but not RandomAttack.
 */
using UnityEngine;
using System.Collections;
using System;

using System.Collections.Generic;

public class AIController : MonoBehaviour {
	public GameObject freezeParticle;
	public float hold_pitch = 2f;
	public enum animationType {fire, sword,stoneAge, Spear, rod,Animal, Grinch};
	public EnemiesType enemyType;
	
	public float unfreezeTime = 7f;
	
	/// <summary>
	/// Seconds UpdateDelay waits before running any behaviour. The check is inclusive, so even at
	/// the default 0 one frame's deltaTime is added before the first real tick.
	/// </summary>
	public float ActivateAfter { get; set; }
	/// <summary>
	/// When true, an alerted enemy whose target is beyond AttackThreshold starts InSight, which
	/// reports a hit to the HUD after one second.
	/// </summary>
	public bool OnPlayerDetectedLevelFail;
	
	public float RaycastSightDistance = 1.0f;
	public float AttackThreshold = 2.0f;
	public float runThreshold = 4.0f;
	public float movementThreshold = 1.0f;
	public Transform KillPosition;
	public Transform TVposition;
	public bool isHumanFearingAnimal;
	private NavMeshAgent agent;
	private Vector3 defaultLocation;
	private Vector3 prevLocation;
	public Animator Anim; 
	private GameObject player;
	public bool is_prisoner;
	public bool have_gifts;
	public bool have_key;
	public bool have_card;
	public bool have_Gun;
	public bool is_firing_enemy;
	public bool Droping_Uniform;

	/// <summary>
	/// Target_Tag is the tag currently chased and PrimaryTarget_Tag is the preferred one. Each tick
	/// where they differ from the player tag, resetTarget switches to whichever of the two is
	/// closer.
	/// </summary>
	public string Target_Tag = Constants.TANK3D_TAG_PLAYER;
	public string PrimaryTarget_Tag = Constants.TANK3D_TAG_PLAYER;
	/// <summary>
	/// Starts far above every threshold, so no distance test passes before the first real
	/// measurement.
	/// </summary>
	private float DistanceFromPlayer = 100.0f;
	/// <summary>
	/// Blocks only UpdateDelay's chase and TV logic; detection in FixedUpdateDelay keeps running.
	/// </summary>
	public bool hudOverride=false;
	public bool isDead = false;
	public bool isEnabled ;

	public float oldAnimatorSpeed = 1.0f;
	public float Acceleration = 8.0f;
	public animationType type;

	public bool SmartEnemy = false;

	/// <summary>
	/// Inside this distance the enemy uses SneakMode at speed 0.5. Outside it, the enemy uses
	/// shambleSpeed and Acceleration.
	/// </summary>
	public float SneakThreshHold = 3.0f;
	public bool isNeedToChase = false;
	/// <summary>
	/// Only element 0 is read, as the origin of every sight ray, so it must exist whenever
	/// detection runs.
	/// </summary>
	public GameObject[] RayCastPositions;
	/// <summary>
	/// MovetoTVposition sets this and casual_mode_initiated. UpdateDelay then calls MoveToTv once
	/// and clears the initiated flag, so each request issues one destination.
	/// </summary>
	private bool casual_mode = false;
	public bool isAlert =false;
	private EnemyPetrol enemyPetrolController;
	private bool casual_mode_initiated = false;
	private EnemyShooting enemy_shoot;
	private EnemyGunFire enemy_gun_fire;

	public float bullet_damage = 100.0f;
	public float shambleSpeed = 0.5f; 
	public bool is_tutorial = false;
	public AudioClip holdSound ;
	private AudioSource audio; 
	/// <summary>
	/// Limits the hold sound to one play per enemy. Constants.enemySound is shared by all enemies
	/// and keeps others silent until soundDelay clears it two seconds later.
	/// </summary>
	private bool onceplayed = false;
	private float oldPitch = 1f;
	public bool freezeMe = false;

	public bool is_superMoveEnemy;
	public GameObject bloodSpill;
	/// <summary>
	/// UpdateScale maps hit distance onto the line-of-sight Y scale. With minimumDistance 0 and
	/// this maximum of 14.5, a hit at 7.25 gives factor 0.5 and a scale of Lerp(0.005, 1, 0.5) =
	/// 0.5025.
	/// </summary>
	private float maximumDistance = 14.5f;
	private float timer = 0.0f;
	private float minimumDistanceScale = 0.005f;
	private float maximumDistanceScale = 1.0f;
	public GameObject runawayDest;
	private Coroutine randomAttackRoutine;
	
	/// <summary>
	/// Start runs as a coroutine, and all setup happens after the one-second wait. Until then
	/// agent, player and audio are null, and none of the loops are running.
	/// </summary>
	IEnumerator Start() {

		yield return new WaitForSeconds(1f);
		Acceleration = enemyType.Acceleration;
		shambleSpeed = enemyType.Shamble;

		AttackThreshold = enemyType.AttackThreshHold ;

		if(enemyType.is_firing)
		{
			enemy_gun_fire = this.gameObject.GetComponent<EnemyGunFire>();
			// Takes the first EnemyShooting found on this object or its children. A firing enemy
			// type therefore needs at least one, or the index throws.
			enemy_shoot =  this.gameObject.GetComponentsInChildren<EnemyShooting>()[0];
			is_firing_enemy = true;
		}

		Target_Tag = PrimaryTarget_Tag;
		player = GameObject.FindGameObjectWithTag(Target_Tag);
		agent = this.gameObject.GetComponent<NavMeshAgent>();
		agent.stoppingDistance=enemyType.NavAgentStoppingDistance;
		isHumanFearingAnimal=enemyType.isHumanFearingAnimal;
		defaultLocation = this.gameObject.transform.position;
		prevLocation = defaultLocation;
		// The agent stays disabled for one physics step after defaultLocation is recorded. It is
		// then re-enabled together with EnemyPetrol, which must be present on the object.
		agent.enabled=false;
		enemyPetrolController = GetComponent<EnemyPetrol>();
		yield return new WaitForFixedUpdate();
		agent.enabled=true;
		enemyPetrolController.enabled=true;

		// The handle is kept so stopRandomAttack can end this loop later.
		randomAttackRoutine = StartCoroutine(RandomAttack());

		Constants.enemySound = false;

		// On the fight or super-move tutorial levels, before the matching tutorial is completed,
		// detection still raises isAlert but never sets isNeedToChase, and the sight cone is
		// hidden.
		if((Constants.Selected_Level == Constants.fightLevel	&& PreferenceManager.getFighttutorial()!=1)
		  || (Constants.Selected_Level == Constants.superMoveTutorial && PreferenceManager.getSuperMovetutorial() != 1))
		{
			is_tutorial = true;
			lineofsight.SetActive(false);
		}
		
		audio = GetComponent<AudioSource>();

		StartCoroutine(FixedUpdateDelay ());
		StartCoroutine(UpdateDelay ());

		// Range(0f, 1f) above 0.6 triggers the blood spill in roughly 40% of spawns.
		float randNum = UnityEngine.Random.Range(0f, 1f);
		if(randNum > 0.6f)	
		{
			StartBloodSpill();
		}
	}

	private void StartBloodSpill()
	{
	}

	/// <summary>
	/// Needs an object tagged as the player. If no object carries PrimaryTarget_Tag, its distance
	/// counts as 10,000,000 so the player wins. A tie goes to the primary target.
	/// </summary>
	private void resetTarget()
	{
		GameObject playerObj = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
		float playerDist = Vector3.Distance(this.gameObject.transform.position, playerObj.transform.position);
		
		GameObject tgt2 = GameObject.FindGameObjectWithTag(PrimaryTarget_Tag);
		
		float tgt2Dist = 10000000.0f;
		if(tgt2)
		{
			tgt2Dist = Vector3.Distance(this.gameObject.transform.position, tgt2.transform.position);
		}
		
		if(playerDist < tgt2Dist)
		{
			Target_Tag = Constants.TANK3D_TAG_PLAYER;
			player = playerObj;
		}
		else if(tgt2)
		{
			Target_Tag = PrimaryTarget_Tag;
			player = GameObject.FindGameObjectWithTag(Target_Tag);
		}
	}

	IEnumerator UpdateDelay()
	{
		while(true)
		{
			// While frozen the loop only waits, so the warm-up timer also stops advancing.
			if(freezeMe)
			{
				yield return new WaitForSeconds(0.5f);
				continue;
			}

			// Warm-up: advances once per frame until timer exceeds ActivateAfter, then switches to
			// the half-second cadence below.
			if(timer <= ActivateAfter)
			{
				timer += Time.deltaTime;
				yield return null;
				continue;
			}

			if(!hudOverride)
			{
				if(isEnabled)
				{
					if(PrimaryTarget_Tag != Constants.TANK3D_TAG_PLAYER)
					{
						resetTarget();
					}
					
					if(isNeedToChase)
					{
						OldEnemyBehaviour();
					}
					
					if(casual_mode)
					{
						if(casual_mode_initiated )
						{
							MoveToTv();
							casual_mode_initiated =false;
						}
					}
				} //end if Enabled
			} //end if not hudOverride
			
			// Behaviour runs only every 0.5 s, yet the Slerp calls use a single frame's
			// Time.deltaTime. At 60 fps each tick turns the enemy by about 0.0167 × 2 ≈ 3.3% of
			// the remaining angle.
			yield return new WaitForSeconds(0.5f); 
		}
	}

	/// <summary>
	/// Does nothing without TVposition. It sets a destination, sneak animation and a fixed speed of
	/// 1.
	/// </summary>
	void MoveToTv ()
	{
		float remainDist=0;
		if(TVposition)
			remainDist = Vector3.Distance(this.gameObject.transform.position,TVposition.position);
		else
			return;

		// Distance moved since the previous call, fed to the Translate parameter. prevLocation is
		// shared with OldEnemyBehaviour.
		float movement = Vector3.Distance(this.gameObject.transform.position,prevLocation);
		prevLocation = this.gameObject.transform.position;
		
		Anim.SetBool("SneakMode",true);
		agent.speed = 1;
		if(agent && agent.enabled)
		{
			agent.SetDestination(TVposition.position);
		}
		
		float turn_speed = 2;
		Quaternion lookat = Quaternion.LookRotation(TVposition.position - this.gameObject.transform.position);
		this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation , lookat , Time.deltaTime * turn_speed);
			
		// interval is the same counter OldEnemyBehaviour advances, so the every-tenth-call cadence
		// counts calls to both methods.
		if(interval% 10 == 0)
			Anim.SetFloat("Translate",movement);
		interval++;
	}

	/// <summary>
	/// Range(4,8) on ints yields 4 to 7 rounds of one second each, re-issuing the destination twice
	/// per round. movement is measured once, so Translate stays constant while fleeing.
	/// </summary>
	IEnumerator remainingDist(GameObject destObj)
	{
		int time = 1;
		time = UnityEngine.Random.Range(4,8);
		yield return new WaitForSeconds(0.5f);
		float movement =  Vector3.Distance(this.gameObject.transform.position,destObj.transform.position);
		while(time > 0)
		{
			if(agent && agent.enabled)	
			{
				Anim.SetFloat("Translate", movement);
				agent.SetDestination(destObj.transform.position);
			}
			yield return new WaitForSeconds(0.5f);
			if(agent && agent.enabled)	
			{
				Anim.SetFloat("Translate",movement);
				agent.SetDestination(destObj.transform.position);
			}
			yield return new WaitForSeconds(0.5f);
			time  -- ;
		}
		// Ends the flight. Clearing isRunningAway lets detection trigger a new flight, the agent
		// is cycled off and on, and the temporary destination clone is destroyed.
		isRunningAway = false;
		Anim.SetFloat("Translate",0);
		agent.enabled=false;		
		agent.enabled=true;
		Destroy(destObj);
	}

	/// <summary>
	/// Clones runawayDest into a detached world-space copy at the template's position.
	/// remainingDist then owns that copy and destroys it.
	/// </summary>
	public void runAway()
	{
		float Speed_Factor_at_Runing_Away = 2.0f;
		GameObject dest =  Instantiate(runawayDest) as GameObject;
		dest.transform.parent = null;
		dest.transform.position = runawayDest.transform.position;
		StartCoroutine(remainingDist(dest));
	}

	void OldEnemyBehaviour()
	{
		// Requires player to be set. UpdateDelay only calls this once detection has set
		// isNeedToChase.
		DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position,player.transform.position);

		
		float movement = Vector3.Distance(this.gameObject.transform.position,prevLocation);
		prevLocation = this.gameObject.transform.position;
		
		if(DistanceFromPlayer > SneakThreshHold)
		{
			Anim.SetBool("SneakMode",false);
			agent.acceleration = Acceleration;
			agent.speed = shambleSpeed;
		}
		else 
		{
			Anim.SetBool("SneakMode",true);
			agent.speed = 0.5f;
		}

		//If the distance is greater than the Enemy Threshold then return them to their original scripted path
		if(DistanceFromPlayer > runThreshold && isAlert == false &&  GetComponent<EnemyPetrol>().points.Length==0)
		{
			stopAttack();
			MoveToDefaultLocation();
			Anim.SetFloat("Translate",0);
		}
		
		//If the player is within range, tint the line of sight red
		//then track the player
		if( DistanceFromPlayer <= runThreshold || isAlert == true)
		{
			isAlert = true;	
			
			if(isAlert)
			{
				Color c = Color.red;
				c.a = 0.1f;
				if(lineofsight != null && lineofsight.activeSelf)
				{
					lineofsight.GetComponent<tk2dSprite>().color = c;
				}
				
				//Rotate to look at the player
				float turn_speed = 2;
				Quaternion lookat = Quaternion.LookRotation(player.transform.position - this.gameObject.transform.position);
				this.gameObject.transform.rotation = Quaternion.Slerp(this.gameObject.transform.rotation , lookat , Time.deltaTime * turn_speed);
					
				// Attack decisions are made every fifth call, about every 2.5 s at the half-second
				// tick.
				if(interval %  5== 0)
				{
					if(DistanceFromPlayer <= AttackThreshold)
					{
						this.gameObject.GetComponent<EnemyController>().isInsideDodgeArea=true;
						if (Constants.isAttackStart && SmartEnemy)
						{
							// Range(0, 10) returns 0 to 9, so values 6 to 9 choose a dodge, a 40%
							// chance. Otherwise the enemy attacks.
							if (UnityEngine.Random.Range(0, 10) > 5)
							{
								Dodge();
							}
							else
							{
								isAttacking = true;
								Anim.SetFloat("Translate", movement);
							}

						}
						else
						{
							isAttacking = true;
							Anim.SetFloat("Translate", movement); 
						}
					}
					else if(OnPlayerDetectedLevelFail)
					{
						StartCoroutine("InSight");
					}
					else
					{
						this.gameObject.GetComponent<EnemyController>().isInsideDodgeArea=false;
						stopAttack();
						isAttacking = false;
						// Out of attack range: the attack is cleared and Translate is set to 1 to
						// keep the walk animation going.
						Anim.SetFloat("Translate",1);
					}
				}
				
				//keep tracking
				Invoke("startNav",0.2f);
			}
		}
		interval++;
	}

	void lockMovement()
	{
		// Only Animal-type enemies can be locked, but unLockMovement clears the lock for any type.
		// While locked, startNav leaves the destination unchanged.
		if(type == animationType.Animal)
		{
			lockEnemyMovement = true;
		}
	}
	
	void unLockMovement()
	{
		lockEnemyMovement = false;
	}
	
	void startNav()
	{
		if(agent && agent.enabled && lockEnemyMovement  ==false   && Constants.isLevelComplete == false )
		{
			agent.SetDestination(player.transform.position);
			agent.acceleration = UnityEngine.Random.Range(1.0f, Acceleration);
			Anim.SetBool ("IsAngry", false);
		}
	}

	IEnumerator InSight()
	{
		yield return new WaitForSeconds(1F);
		// Needs a HealthController on the target and a HudScript_old in the scene. The HUD
		// receives 0 and the target's current health.
		HealthController hc = player.GetComponent<HealthController>();
		GameObject.FindObjectOfType<HudScript_old>().onPlayerHit(0, hc.health);
	}

	private void soundDelay()
	{
		Constants.enemySound = false;
	}

	private void restorePitch()
	{
		audio.pitch = oldPitch;
	}
	
	/// <summary>
	/// Detection loop, skipped entirely while lineofsight is null. Firing enemies fall back to
	/// finding "player_character" by name when player is null; non-firing enemies skip detection
	/// without a player.
	/// </summary>
	IEnumerator FixedUpdateDelay ()
	{
		
		while(true)
		{
			if(freezeMe)
			{
				yield return new WaitForSeconds(0.5f);
				continue;
			}

			if(lineofsight != null)
			{
				if(is_firing_enemy)
				{
					if(player!=null)
						DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position,player.transform.position);
					if(enemyPetrolController != null)
					{
						// Detection starts when EnemyPetrol reports contact, shouldattack forces
						// it, or the target is within runThreshold while Constants.sneakMode is
						// not 1.
						if(enemyPetrolController.CollideToPlayer 
					   		|| shouldattack 
					   		|| (DistanceFromPlayer < runThreshold && Constants.sneakMode != 1)
					   		)
						{
							if(is_superMoveEnemy == false)
							{
								if(player == null)
								{
									player = GameObject.Find("player_character");
								}
									
								Vector3 pos_dest = player.transform.position - RayCastPositions[0].transform.position;
								RaycastHit objectHit ;
								// The ray aims at the target offset raised by one unit and reaches
								// only RaycastSightDistance. If shouldattack is set and the ray
								// misses, the target itself is used, so a forced attack skips the
								// sight check.
								if(Physics.Raycast(RayCastPositions[0].transform.position, pos_dest + new Vector3(0,1,0), out objectHit , RaycastSightDistance)
									|| shouldattack )
								{
									GameObject targetEnemy = objectHit.collider != null ? objectHit.collider.gameObject : player;
									//to run away from  human
									if( targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && isHumanFearingAnimal && !isattackedByHuman && !isRunningAway)
									{
											isRunningAway = true;
											enemyPetrolController.CollideToPlayer =false;
											runAway();
									}
									else if(targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !isRunningAway)
									{
										Color c = Color.red;
										c.a = 0.4f;
										if(lineofsight != null)
										{
											lineofsight.GetComponent<tk2dSprite>().color = c;
										}

											isAlert = true;

											if(!is_tutorial)
											{
													if( Constants.enemySound == false && onceplayed == false )
													{
															if(holdSound != null && Constants.isContinuePressed && audio!=null)
															{
																onceplayed = true;
																Constants.enemySound = true;
																// Raises the pitch for the hold sound. restorePitch
																// runs after clip length / hold_pitch seconds, the
																// clip's duration at that pitch: a 1 s clip at pitch
																// 2 restores after 0.5 s.
																oldPitch = audio.pitch;
																audio.pitch = hold_pitch;
																audio.PlayOneShot(holdSound);
																Invoke("restorePitch", holdSound.length / hold_pitch);
																Invoke("soundDelay",2f);
															}
													}
												isNeedToChase = true;
											}
											else
											{
												isNeedToChase = false;
											}

											
									}
								}
							}
						}
					} //enemyPetrolController null
				}
				else
				{
				
					if(player!=null)
					{
						DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position,player.transform.position);

						if(enemyPetrolController != null)
						{
							if(enemyPetrolController.CollideToPlayer 
						   || shouldattack 
						   || (DistanceFromPlayer < runThreshold  && Constants.sneakMode != 1) 
						   )
							{
								if(is_superMoveEnemy == false)
								{
									Vector3 pos_dest = player.transform.position - RayCastPositions[0].transform.position;

									RaycastHit objectHit ;
									if(Physics.Raycast(RayCastPositions[0].transform.position, pos_dest + new Vector3(0,1,0), out objectHit , RaycastSightDistance)
									   || shouldattack )
									{
										GameObject targetEnemy = objectHit.collider != null ? objectHit.collider.gameObject : player;
										//to run away from  human
										if( targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && isHumanFearingAnimal && !isattackedByHuman && !isRunningAway)
										{
											enemyPetrolController.CollideToPlayer =false;
											isRunningAway = true;

											runAway();

											
										}
										else if(targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !isRunningAway)
										{
											Color c = Color.red;
											c.a = 0.4f;
											if(lineofsight != null)
											{
												lineofsight.GetComponent<tk2dSprite>().color = c;
											}
											isAlert = true;
											
											if(!is_tutorial)
											{
													if(Constants.enemySound == false && onceplayed == false )
													{
														if(holdSound != null && Constants.isContinuePressed  && audio!=null)
														{
															onceplayed = true;
															Constants.enemySound = true;
															audio.PlayOneShot(holdSound);
															Invoke("soundDelay",2f);
														}
													}

												isNeedToChase = true;
											}
											else
											{
												isNeedToChase = false;
											}
																					
										}

									}
								}
							}
						} //enemyPetrolController null
					} //player null
				} //is_firing
			} //lineofsight null

			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Acts on every second call and repeats the loop's sight check. It also resizes the sight cone
	/// to the hit distance, and the hit must be on a player-tagged collider.
	/// </summary>
	void FindAndRaycastToPlayerSide()
	{
		rayCastInterval++;
		if((rayCastInterval%2) == 0)
		{
			RaycastHit objectHit ;

			Vector3 pos_dest = player.transform.position - RayCastPositions[0].transform.position;
			if(Physics.Raycast(RayCastPositions[0].transform.position, pos_dest + new Vector3(0,1,0), out objectHit , RaycastSightDistance))
			{
				GameObject targetEnemy = objectHit.collider.gameObject;
				Debug.DrawLine(RayCastPositions[0].transform.position,objectHit.point);
				float currentLength = Vector3.Distance(RayCastPositions[0].transform.position,objectHit.point);
				UpdateScale(currentLength);
				if(targetEnemy.tag.Equals(Constants.TANK3D_TAG_PLAYER))
				{
					Color c = Color.red;
					c.a = 0.4f;
					if(lineofsight != null)
					{
						lineofsight.GetComponent<tk2dSprite>().color = c;
					}
					isAlert =true;
					
					if(!is_tutorial)
					{
						if(Constants.enemySound == false && onceplayed == false )
						{
							if(holdSound != null && Constants.isContinuePressed  && audio!=null)
							{
								onceplayed = true;
								Constants.enemySound = true;
								audio.PlayOneShot(holdSound);
								Invoke("soundDelay",2f);
							}
						}

						isNeedToChase = true;
					}
					else
					{
						isNeedToChase = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Casts straight ahead only to resize the sight cone. Chasing is decided by distance alone, so
	/// a target within runThreshold starts a chase even without a hit.
	/// </summary>
	void RayCastToAllSide()
	{
		if(player != null )
		{
			DistanceFromPlayer = Vector3.Distance(this.gameObject.transform.position,player.transform.position);
		}

		rayCastInterval2++;
		if((rayCastInterval2%2) == 0)
		{
			RaycastHit objectHit ;
			Vector3 pos_dest = transform.forward ;
			if(Physics.Raycast(RayCastPositions[0].transform.position, pos_dest, out objectHit , RaycastSightDistance))
			{

				GameObject targetEnemy = objectHit.collider.gameObject;
				Debug.DrawLine(RayCastPositions[0].transform.position, objectHit.point);
				float currentLength = Vector3.Distance(RayCastPositions[0].transform.position,objectHit.point);
				UpdateScale(currentLength);
			}
		}

		if(DistanceFromPlayer <= runThreshold)
			isNeedToChase=true;
	}

	void UpdateScale(float distance)
	{
		// Calculate the scale based on the distance
		float scaleFactor = (distance - minimumDistance) / (maximumDistance - minimumDistance);
		scaleFactor = Mathf.Clamp01(scaleFactor);
		
		Vector3 maxScale = Vector3.one * maximumDistanceScale;
		Vector3 minScale = Vector3.one * minimumDistanceScale;
		
		// Set the mesh scale
		if(lineofsight != null)
		{
			var b = Vector3.Lerp (minScale, maxScale, scaleFactor);
			// Only the Y axis follows the distance; X and Z stay at 1.
			lineofsight.transform.localScale = new Vector3(1f, b.y, 1f);
		}
	}

	void Dodge ()
	{
		
		// isDadge gates dodging. PlayDodge restores it after one second, so at most one dodge
		// starts per second.
		if (isDadge)
		{
			isDadge = false;
			StartCoroutine(PlayDodge()); 
		}
		
	}
	
	IEnumerator PlayDodge ()
	{
		
		this.gameObject.GetComponent<Animator>().SetTrigger("Dodge");
		
		yield return new WaitForSeconds(1);
		isDadge = true;
	}
	
	void stopAttack ()
	{
		attackID = 0;
		Anim.SetBool("Attacking",false);
	}

	IEnumerator updatePrevLocation()
	{
		yield return new WaitForSeconds(1);
		prevLocation = this.gameObject.transform.position ;
	}
	
	/// <summary>
	/// Each pass while attacking and alive fires or triggers the attack that matches type. The fire
	/// type relies on enemy_gun_fire, which Start assigns only for firing enemy types.
	/// </summary>
	IEnumerator RandomAttack ()
	{
		while(true)
		{
			if(isAttacking && isDead == false)
			{
				if(type == animationType.fire)
				{
					enemy_gun_fire.OnGunFired(bullet_damage);
				}
				else if(type == animationType.Spear)
				{
					Anim.SetTrigger ("spear");
				}
				else if(type == animationType.stoneAge)
				{
					Anim.SetTrigger ("stoneAge");
				}
				else if(type == animationType.sword)
				{
					Anim.SetTrigger ("sword");
				}
				else if(type == animationType.rod)
				{
					Anim.SetTrigger ("TriggerAttack1");
				}
				else if(type == animationType.Grinch)
				{
					Anim.SetTrigger ("TriggerAttack1");
				}
				else if(type == animationType.Animal)
				{
					Anim.SetTrigger ("animalAttack");
				}

				// Integer Range(0, 2) yields 0 or 1 for the AttackID blend. The field is reset to
				// 0 right after, so only the animator keeps the value.
				attackID = UnityEngine.Random.Range(0, 2);
				Anim.SetBool("Attacking", true);
				Anim.SetFloat("AttackID", attackID);
			}
			attackID = 0;
			// Waits 0 to 2 seconds before the next attack check. Attacking stays true in the
			// animator until stopAttack clears it.
			float randomwait = UnityEngine.Random.Range(0f, 2f);
			yield return new WaitForSeconds(randomwait);
		}
	}

	public void stopRandomAttack()
	{
		if(randomAttackRoutine != null)
		{
			// Clearing the handle makes a second call do nothing.
			StopCoroutine(randomAttackRoutine);
			randomAttackRoutine = null;
		}
	}

	public void OnAttackStart()
	{
		// RandomAttack polls isAttacking, so these two calls start and stop the periodic attacks.
		isAttacking = true;
		UpdateAttackStateMachine();
	}
	
	public void OnAttackEnd()
	{
		isAttacking = false;
		UpdateAttackStateMachine();
	}
	
	void UpdateAttackStateMachine()
	{
	}
	
	
	public void MoveToDefaultLocation()
	{
		if(agent && agent.enabled)
		{
			agent.SetDestination(defaultLocation);
		}	
	}

	void PlayerIsNear()
	{
		if(agent && agent.enabled)
		{
			agent.SetDestination(player.transform.position);
		}
	}

	public void AttractEnemy()
	{
		isAlert = true;
	}

	public void casual_mode_off()
	{
		casual_mode = false;
	}

	public bool is_casual_mode()
	{
		return casual_mode;
	}

	//Makes the enemy walk to the TV position.
	public void MovetoTVposition()
	{


		// Acted on only by UpdateDelay while isEnabled is set and hudOverride is clear, one
		// MoveToTv call per request.
		casual_mode = true;
		casual_mode_initiated = true;
	}

	public void animFireEvent() 
	{
		// enemy_shoot is assigned only for firing enemy types.
		enemy_shoot.Shoot(bullet_damage);
	}

	private bool lockEnemyMovement;
	public bool isattackedByHuman;
	public bool isRunningAway;
	public bool shouldattack;
	/// <summary>
	/// True while a dodge may start. Dodge clears it and PlayDodge sets it back.
	/// </summary>
	private bool isDadge = true;

	public GameObject lineofsight;
	private float minimumDistance = 0;
	/// <summary>
	/// Call counter shared by MoveToTv and OldEnemyBehaviour for their every-Nth-call updates.
	/// </summary>
	private int interval = 0 ;
	public bool isAttacking = false;
	private int attackID = 0;
	
	private int rayCastInterval = 0;
	private int rayCastInterval2 = 0;
	
}
