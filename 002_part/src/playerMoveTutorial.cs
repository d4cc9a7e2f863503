/*
 * Moves the player in the tutorial. Each Update counts timers down, shows a blink graphic and
 * swaps the physics layer while blinking, and pushes away from recent wall or player contacts. It
 * then steers and thrusts the rigidbody from leftStickDir, a public field that is only read here,
 * and emits pooled exhaust puffs. Bullet collisions call Stun, which spawns pooled effects, starts
 * blinking and overwrites the velocity. Contacts with walls, players and barriers arm a short push
 * timer.
 */
using System;
using UnityEngine;

[Serializable]
public class playerMoveTutorial : MonoBehaviour
{
	public float speed = 10;
	public float drag = 0.4f;
	public Vector3 leftStickDir;
	private float counter;
	public float stunTimer;
	public float lastPlayerBounce;
	public bool blinking;
	private float blinkingCounter;
	/// <summary>
	/// Seconds a blink lasts. Stun starts the counter at half of this, so a stun blink lasts 0.6
	/// seconds.
	/// </summary>
	private float blinkingMax = 1.2f;
	public Transform blinkGraphic;
	private AudioClip bulletHitsPlayer;
	private AudioClip wallBonk;
	public Transform deathPauseObj;
	private float wallHitTime;
	private bool hitWallHitTime;
	private Vector3 hitWallPoint;
	/// <summary>
	/// These speed and length pairs are the level 1 to 3 stuns used for the bullet2, bullet3 and
	/// bullet5 tags in OnCollisionEnter.
	/// </summary>
	private float l1StunLength = 0.2f;
	private float l1StunSpeed = 25;
	private float l2StunLength = 0.8f;
	private float l2StunSpeed = 30;
	private float l3StunLength = 0.8f;
	private float l3StunSpeed = 35;
	private float ballStunLength = 0.2f;
	private float ballStunSpeed = 15;
	private float slamBallStunLength = 0.8f;
	private float slamBallStunSpeed = 35;

	public virtual void Start()
	{
		bulletHitsPlayer = SfxManager.Instance().bulletHitsPlayer;
		wallBonk = SfxManager.Instance().wallBonk;
	}

	public virtual void Update()
	{
		// Both timers advance with scaled time, so they freeze while the time scale is zero.
		stunTimer -= Time.deltaTime;
		lastPlayerBounce += Time.deltaTime;
		// The active state of the graphic tracks blinking. The layer is assigned only when the two
		// differ, so each assignment runs once per transition.
		if (blinking && !blinkGraphic.gameObject.activeInHierarchy)
		{
			blinkGraphic.gameObject.SetActive(true);
			gameObject.layer = 22;
		}
		if (!blinking && blinkGraphic.gameObject.activeInHierarchy)
		{
			blinkGraphic.gameObject.SetActive(false);
			gameObject.layer = 12;
		}
		if (blinking)
		{
			blinkingCounter += 1 * Time.deltaTime;
			if (!(blinkingCounter <= blinkingMax))
			{
				blinkingCounter = 0;
				blinking = false;
			}
		}
		if (hitWallHitTime)
		{
			wallHitTime += 1 * Time.deltaTime;
			// For 0.25 seconds after a contact, a force pushes along hitWallPoint, the vector from
			// the contact point to the player's centre, scaled by 50, speed, ThrustMod and
			// deltaTime.
			GetComponent<Rigidbody>().AddForce(hitWallPoint*50 * speed * SetVariables.ThrustMod * Time.deltaTime);
			if (!(wallHitTime <= (float)0.25))
			{
				hitWallHitTime = false;
				wallHitTime = 0;
			}
		}
		HockeyControls();
		exhaustMaker();
	}

	public virtual void HockeyControls()
	{
		MoveInDirection(leftStickDir);
	}

	public virtual void MoveInDirection(Vector3 direction)
	{
		// Magnitude is clamped to 1 with direction kept: a full diagonal of (1,0,1), length about
		// 1.41, becomes length 1.
		float curMag = Mathf.Clamp(direction.magnitude, (float)0, (float)1);
		direction = direction.normalized*curMag;
		direction.y = 0;
		Vector3 newDirection = direction;
		// With no input the target is the current forward, so the player keeps its facing.
		if (newDirection.normalized == Vector3.zero)
		{
			newDirection = transform.forward;
		}
		// When deltaTime is zero, turning uses unscaled time so the facing still updates, while
		// the thrust below comes out zero.
		if (Time.deltaTime != 0)
		{
			transform.forward = Vector3.Lerp(transform.forward, newDirection.normalized, 15 * Time.deltaTime);
		}
		else
		{
			transform.forward = Vector3.Lerp(transform.forward, newDirection.normalized, 15 * Time.unscaledDeltaTime);
		}
		// Thrust follows the current facing, not the stick, so the player accelerates along its
		// turning heading. It scales with stick magnitude and 80 times deltaTime.
		Vector3 force = transform.forward*speed*direction.magnitude*(Time.deltaTime*80)* SetVariables.ThrustMod;
		if (!float.IsNaN(force.x))
		{
			GetComponent<Rigidbody>().AddForce(force);
		}
		// Drag uses DragMod while the stick is above 0.1 and DragMod2 otherwise.
		if (!(direction.magnitude <= (float)0.1))
		{
			GetComponent<Rigidbody>().drag = drag * SetVariables.DragMod;
		}
		else
		{
			GetComponent<Rigidbody>().drag = drag * SetVariables.DragMod2;
		}
	}

	public virtual void exhaustMaker()
	{
		counter += 1 * Time.deltaTime;
		// At most one puff is emitted per 0.1 seconds while the stick is above 0.2. The counter
		// resets even when the pool is empty.
		if (!(leftStickDir.magnitude <= (float)0.2) && (!(counter < (float)0.1)) && (!float.IsNaN(leftStickDir.x)))
		{
			counter = 0;
			GameObject exhaust;
			exhaust = ObjectPool.current.GetPoolObj("Exhaust");
			if (exhaust == null)
			{
				print("exhaust pool was empty.");
			}
			else
			{
				exhaust.transform.position = transform.position;
				exhaust.transform.rotation = Quaternion.identity;
				exhaust.SetActiveRecursively(true);
				// The puff is pushed opposite the stick with a force of 25 per unit of input.
				exhaust.GetComponent<Rigidbody>().AddForce(leftStickDir * -25);
			}
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		string collisionTag;
		collisionTag = collision.gameObject.tag;
		bool isBullet;
		isBullet = false;
		// The bullet1 and bullet4 tags set isBullet but match no stun branch below, so they cause
		// no stun.
		if (collisionTag == "bullet1" || (collisionTag == "bullet2" || (collisionTag == "bullet3" || (collisionTag == "bullet4" || collisionTag == "bullet5"))))
		{
			isBullet = true;
		}
		if (isBullet)
		{
			VelocityTracker velocityTrackerTemp;
			// The tracked last velocity gives the bounce direction. When it is zero, the bullet's
			// own forward is used instead.
			velocityTrackerTemp = (VelocityTracker)collision.gameObject.GetComponent(typeof(VelocityTracker));
			Vector3 collisionObjVelocity;
			collisionObjVelocity = velocityTrackerTemp.lastVelocity;
			if (collisionTag == "bullet2")
			{
				if (collisionObjVelocity == Vector3.zero)
				{
					Stun(collision.gameObject.transform.forward.normalized, l1StunSpeed, l1StunLength, true);
				}
				else
				{
					Stun(collisionObjVelocity.normalized, l1StunSpeed, l1StunLength, true);
				}
			}
			else if (collisionTag == "bullet3")
			{
				if (collisionObjVelocity == Vector3.zero)
				{
					Stun(collision.gameObject.transform.forward.normalized, l2StunSpeed, l2StunLength, true);
				}
				else
				{
					Stun(collisionObjVelocity.normalized, l2StunSpeed, l2StunLength, true);
				}
			}
			else if (collisionTag == "bullet5")
			{
				if (collisionObjVelocity == Vector3.zero)
				{
					Stun(collision.gameObject.transform.forward.normalized, l3StunSpeed, l3StunLength, true);
				}
				else
				{
					Stun(collisionObjVelocity.normalized, l3StunSpeed, l3StunLength, true);
				}
			}
		}
		if (collisionTag == "wall" || (collisionTag == "playerOne" || (collisionTag == "playerTwo" || (collisionTag == "playerThree" || (collisionTag == "playerFour" || collisionTag == "barrier1")))))
		{
			Vector3 forceAdjusted;
			// Only the first contact point is used. The push itself is applied over time in
			// Update.
			forceAdjusted = -(collision.contacts[0].point - transform.position);
			hitWallPoint = forceAdjusted;
			hitWallHitTime = true;
			wallHitTime = 0;
			// The bonk is played at the world origin, on entry only, not in OnCollisionStay.
			AudioSource.PlayClipAtPoint(wallBonk, new Vector3(0,0,0), SfxManager.GetSoundVolume());
		}
	}

	public virtual void Stun(Vector3 bounceDirection, float bounceSpeed, float stunTime, bool deathPause)
	{
		var Shard = ObjectPool.current.GetPoolObj("Shard");
		if(Shard !=null)
		{
			// Shard and kite effects spawn 5 units above the player.
			Shard.transform.position = new Vector3(transform.position.x, transform.position.y + 5, transform.position.z);
			Shard.transform.rotation = Quaternion.identity;
			Shard.SetActiveRecursively(true);
		}
		
		GameObject kite;
		kite = ObjectPool.current.GetPoolObj("Kite");
		if (kite != null)
		{
			kite.transform.position = new Vector3(transform.position.x, transform.position.y + 5, transform.position.z);
			kite.transform.forward = bounceDirection;
			// The kite first faces the bounce direction, is then tipped -90 on X with its yaw
			// turned -90, and finally moved 6 units against its own right.
			kite.transform.rotation = Quaternion.Euler(-90, kite.transform.rotation.eulerAngles.y - 90, kite.transform.rotation.eulerAngles.z);
			kite.transform.position = kite.transform.position - (kite.transform.right * 6);
			kite.SetActiveRecursively(true);
		}
		blinking = true;
		blinkingCounter = blinkingMax * (float)0.5;
		stunTimer = stunTime;
		// Velocity is replaced by the bounce and drag is zeroed, so the player slides freely until
		// the next MoveInDirection sets drag again.
		GetComponent<Rigidbody>().velocity = bounceDirection.normalized * bounceSpeed;
		GetComponent<Rigidbody>().drag = 0;
		GameObject bulletExplode;
		bulletExplode = ObjectPool.current.GetPoolObj("BulletExplode");
		if (bulletExplode != null)
		{
			bulletExplode.transform.position = transform.position;
			bulletExplode.transform.rotation = transform.rotation;
			bulletExplode.SetActiveRecursively(true);
		}
		AudioSource.PlayClipAtPoint(bulletHitsPlayer, new Vector3(0,0,0), SfxManager.GetSoundVolume());
		if (deathPause)
		{
			Instantiate(deathPauseObj, transform.position, transform.rotation);
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		string collisionTag;
		collisionTag = collision.gameObject.tag;
		// Unlike OnCollisionEnter, every contact frame adds an immediate push 50 times the offset.
		// It also rearms the 0.25-second timer, so the timed push continues while touching.
		if (collisionTag == "wall" || (collisionTag == "playerOne" || (collisionTag == "playerTwo" || (collisionTag == "playerThree" || (collisionTag == "playerFour" || collisionTag == "barrier1")))))
		{
			Vector3 forceAdjusted;
			forceAdjusted = -(collision.contacts[0].point - transform.position);
			GetComponent<Rigidbody>().AddForce(forceAdjusted * 50);
			hitWallPoint = forceAdjusted;
			hitWallHitTime = true;
			wallHitTime = 0;
		}
	}
}
