/*
 * Drives a tutorial ball that bullets and collisions push, and that leaves a chain of slam marker
 * objects when it is smacked. FixedUpdate samples and caps the Rigidbody speed. Update and
 * OnCollisionEnter compare that speed with smackSpeed to choose between a gentle push and a full
 * smack. A smack calls MakeSlam2 to spawn and link a marker, then SlamInDirection to send the ball
 * off at top speed. Several short-lived flags link the two callbacks: collisions set them, and
 * Update times them out or consumes them on the next frame.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialBallB : MonoBehaviour
{
	/// <summary>
	/// Prefab instantiated once per slam by MakeSlam2; it must carry a slamFollowTut and children
	/// named trailBall, cubeFollow and underBall.
	/// </summary>
	public Transform slamFollowObj;

	public Transform slamCircleWhite;

	/// <summary>
	/// Captured in Awake. Update eases the circle back to this scale while a slam chain exists and
	/// shrinks it toward 0.1 when there is none.
	/// </summary>
	private Vector3 slamCircleFirstScale;

	/// <summary>
	/// Cooldown flags: while hit or hit2 is set, further bullet2 or bullet3 pushes are ignored,
	/// until Update clears the flag after more than 0.075 s.
	/// </summary>
	public bool hit;

	public bool hit2;

	public float hit2CountDown;

	public float hitCountDown;

	public bool hitByBigBullet;

	public float hitByBigBulletCount;

	public Transform bulletStickObj;

	public Transform brightGraphic;

	private AudioClip spiked;

	private AudioClip bulletSound1;

	private AudioClip bulletSound2;

	private AudioClip bulletSound3;

	public float mySpeed;

	/// <summary>
	/// Copied from mySpeed at the end of each Update, so collision code sees the speed from the
	/// last rendered frame.
	/// </summary>
	public float prevMySpeed;

	/// <summary>
	/// Speed threshold: at or below it the ball counts as slow and bullets only push it, above it
	/// contacts smack it. Awake replaces this default.
	/// </summary>
	public int smackSpeed;

	public Vector3 myVelocity;

	public bulletImageMaker makeImageScript;

	private bulletCollisions lastBulletHit;

	private bulletCollisions lastLastBulletHit;

	private float maxSpeed;

	private bool madeSlamFollow;

	private float madeSlamFollowCount;

	/// <summary>
	/// Holds the newest slam markers, at most 8. Once full, MakeSlam2 destroys the oldest and
	/// shifts the rest down.
	/// </summary>
	private Transform[] slamObjs;

	private bool moveArray;

	/// <summary>
	/// Newest link of the slam chain. Null means no chain is active, which also resets the spawn
	/// height in MakeSlam2.
	/// </summary>
	public Transform currentSlamObj;

	/// <summary>
	/// Written in LateUpdate, so a slam spawns where the ball was last frame, not at the contact
	/// point.
	/// </summary>
	private Vector3 lastPosNoSlam;

	private bool killSlamObjs;

	private bool killSlamObjs2;

	private float killSlamsCount;

	/// <summary>
	/// Team flags copied from a colorScript by SetCollisionColors and applied to new slam markers.
	/// </summary>
	private bool collisionPlayerOne;

	private bool collisionPlayerTwo;

	private bool collisionPlayerThree;

	private bool collisionPlayerFour;

	/// <summary>
	/// Vertical offset for each new marker. It starts at -2 and rises 0.2 per chained slam.
	/// </summary>
	private Vector3 heightChange;

	private Rigidbody myRigidbody;

	public TutorialBallB()
	{
		smackSpeed = 25;
		maxSpeed = 65f;
		slamObjs = new Transform[8];
		heightChange = new Vector3(0f, -2f, 0f);
	}

	public virtual void Awake()
	{
		slamCircleFirstScale = slamCircleWhite.transform.localScale;
		spiked = SfxManager.Instance().spiked;
		bulletSound1 = SfxManager.Instance().bulletSound1;
		bulletSound2 = SfxManager.Instance().bulletSound2;
		bulletSound3 = SfxManager.Instance().bulletSound3;
		// Overrides the constructor value of 25 with the configured kick speed, truncated to an
		// int.
		smackSpeed = (int)SetVariables.KickSpeedLow;
		myRigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
	}

	public virtual void OnEnable()
	{
		slamCircleWhite.transform.localScale = slamCircleFirstScale;
		// Reset on every enable, so a re-enabled ball starts slow, with no bullet memory or active
		// chain, and takes its team flags from its own "color" child.
		SetCollisionColors((colorScript)transform.Find("color").GetComponent(typeof(colorScript)));
		mySpeed = 0f;
		prevMySpeed = 0f;
		myVelocity = Vector3.zero;
		lastBulletHit = null;
		lastLastBulletHit = null;
		madeSlamFollow = false;
		madeSlamFollowCount = 0f;
		moveArray = false;
		currentSlamObj = null;
		lastPosNoSlam = Vector3.zero;
		killSlamObjs = false;
		killSlamObjs2 = false;
		killSlamsCount = 0f;
	}

	public virtual void Update()
	{
		// A fast ball forces the bright graphic fully opaque and turns on the image maker. A slow
		// ball only turns the image maker off.
		if (!(mySpeed <= (float)smackSpeed))
		{
			((colorScript)brightGraphic.GetComponent(typeof(colorScript))).myAlphaOverride = 1f;
			((Behaviour)makeImageScript).enabled = true;
		}
		else
		{
			((Behaviour)makeImageScript).enabled = false;
		}
		// Each flag counts up with real frame time. For example, at 60 fps the flag clears on the
		// fifth frame, when about 0.083 s > 0.075.
		if (hit)
		{
			hitCountDown += 1f * Time.deltaTime;
			if (!(hitCountDown <= 0.075f))
			{
				hitCountDown = 0f;
				hit = false;
			}
		}
		if (hit2)
		{
			hit2CountDown += 1f * Time.deltaTime;
			if (!(hit2CountDown <= 0.075f))
			{
				hit2CountDown = 0f;
				hit2 = false;
			}
		}
		if (madeSlamFollow)
		{
			madeSlamFollowCount += 1f * Time.deltaTime;
			if (!(madeSlamFollowCount <= 0.01f))
			{
				madeSlamFollowCount = 0f;
				madeSlamFollow = false;
			}
		}
		// Set by a smack in OnCollisionEnter and consumed here once: a shake, a sound and a
		// spawned stick object, then the flag clears.
		if (hitByBigBullet)
		{
			mySmoothLook.rattle = 4f;
			hitByBigBulletCount = 0f;
			hitByBigBullet = false;
			AudioSource.PlayClipAtPoint(spiked, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
			UnityEngine.Object.Instantiate(bulletStickObj, transform.position, Quaternion.identity);
		}
		// While a chain exists the circle lerps back to full size at rate 9. Otherwise the next
		// statement shrinks it at rate 3.
		if (currentSlamObj != null)
		{
			slamCircleWhite.transform.localScale = Vector3.Lerp(slamCircleWhite.transform.localScale, slamCircleFirstScale, 9f * Time.deltaTime);
		}

		if(currentSlamObj == null)
		slamCircleWhite.transform.localScale  = Vector3.Lerp(slamCircleWhite.transform.localScale, new Vector3(0.1f,0.1f,0.1f), 3f * Time.deltaTime);
		// Must stay last, so prevMySpeed lags one Update behind any change FixedUpdate makes.
		prevMySpeed = mySpeed;
	}

	public virtual void FixedUpdate()
	{
		// The speed is read before clamping, so mySpeed can exceed maxSpeed for one step. For
		// example, a magnitude of 80 is recorded and the velocity is then rescaled to 65.
		mySpeed = myRigidbody.velocity.magnitude;
		myVelocity = myRigidbody.velocity;
		if (mySpeed > maxSpeed)
		{
			myRigidbody.velocity = myRigidbody.velocity.normalized * maxSpeed;
		}
	}

	public virtual void LateUpdate()
	{
		// Runs after all Update calls, recording the position the next slam will spawn from.
		lastPosNoSlam = transform.position;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		bulletCollisions bulletCollisions = null;
		Vector3 rhs;
		// A slow ball is pushed away from the bullet. The offset is not normalised, so the force
		// grows with the distance between centres. The bullet is also told to die immediately.
		if (collision.gameObject.tag==("bullet2") && !hit && !(mySpeed > (float)smackSpeed))
		{
			rhs = -(collision.rigidbody.transform.position - transform.position);
			myRigidbody.AddForce(rhs * 250f * SetVariables.Bullet2Power);
			mySmoothLook.rattle = 0.5f;
			hit = true;
			AudioSource.PlayClipAtPoint(bulletSound1, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
			bulletCollisions = (bulletCollisions)collision.gameObject.GetComponent(typeof(bulletCollisions));
			bulletCollisions.killDelayTime = 0f;
			bulletCollisions.killDelay = true;
		}
		Vector3 position;
		ContactPoint contactPoint;
		GameObject poolObj;
		// Like the bullet2 push, but twice the base force and with an explosion from the pool at
		// the first contact. The effect is skipped if the pool returns null.
		if (collision.gameObject.tag==("bullet3") && !hit2 && !(mySpeed > (float)smackSpeed))
		{
			position = -(collision.rigidbody.transform.position - transform.position);
			myRigidbody.AddForce(position * 500f * SetVariables.Bullet3Power);
			mySmoothLook.rattle = 1f;
			hit2 = true;
			AudioSource.PlayClipAtPoint(bulletSound2, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
			bulletCollisions = (bulletCollisions)collision.gameObject.GetComponent(typeof(bulletCollisions));
			contactPoint = collision.contacts[0];
			poolObj = ObjectPool.current.GetPoolObj("BulletExplode");
			if (poolObj != null)
			{
				poolObj.transform.position = contactPoint.point;
				poolObj.transform.rotation = Quaternion.identity;
				poolObj.SetActiveRecursively(true);
			}
		}
		// Solid obstacles add a slam marker only when the ball is fast or a chain is already
		// active.
		if (collision.gameObject.tag==("wall") || collision.gameObject.tag==("Asteroid") || collision.gameObject.tag==("barrier1"))
		{
			if (mySpeed > (float)smackSpeed || !(currentSlamObj == null))
			{
				MakeSlam2();
			}
		}
		// Both bodies must have been faster than smackSpeed last frame. Only a ball that was
		// strictly faster plays the impact effects, but either way it is launched away from the
		// asteroid.
		if (collision.gameObject.tag==("Asteroid") && !(prevMySpeed <= (float)smackSpeed) && !(((hitByChargedBullet2)collision.gameObject.GetComponent(typeof(hitByChargedBullet2))).prevMySpeed <= (float)smackSpeed))
		{
			if (!(prevMySpeed <= ((hitByChargedBullet2)collision.gameObject.GetComponent(typeof(hitByChargedBullet2))).prevMySpeed))
			{
				mySmoothLook.rattle = 4f;
				AudioSource.PlayClipAtPoint(spiked, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
				UnityEngine.Object.Instantiate(bulletStickObj, transform.position, Quaternion.identity);
			}
			Vector3 direction = -(collision.rigidbody.transform.position - transform.position);
			SlamInDirection(direction);
		}
		// A smack: bullet5 always smacks, while bullet2 and bullet3 smack only when the ball is
		// fast or chaining. The team flags switch to the bullet's colours before the marker is
		// made.
		if (collision.gameObject.tag==("bullet5") || ((collision.gameObject.tag==("bullet2") || collision.gameObject.tag==("bullet3")) && (mySpeed > (float)smackSpeed || !(currentSlamObj == null))))
		{
			bulletCollisions = (bulletCollisions)collision.gameObject.GetComponent(typeof(bulletCollisions));
			SetCollisionColors((colorScript)collision.gameObject.GetComponentInChildren(typeof(colorScript)));
			MakeSlam2();
			myRigidbody.velocity = Vector3.zero;
			if (collision.gameObject.tag==("bullet5"))
			{
				contactPoint = collision.contacts[0];
				poolObj = ObjectPool.current.GetPoolObj("BulletExplode");
				if (poolObj != null)
				{
					poolObj.transform.position = contactPoint.point;
					poolObj.transform.rotation = Quaternion.identity;
					poolObj.SetActiveRecursively(true);
				}
			}
			if (collision.gameObject.tag==("bullet2") || collision.gameObject.tag==("bullet5"))
			{
				bulletCollisions.killDelay = true;
				bulletCollisions.killDelayTime = 0f;
			}
			if (collision.gameObject.tag==("bullet3") && (mySpeed > (float)smackSpeed || !(currentSlamObj == null)))
			{
				bulletCollisions.killDelay = true;
				bulletCollisions.killDelayTime = 0f;
			}
			// Points from a spot 7 units behind the bullet toward the ball, so the ball travels
			// roughly along the bullet's path. For example, a bullet at the origin facing +z and a
			// ball at (1,0,0) give (1,0,7).
			Vector3 direction2 = -(collision.rigidbody.transform.position - collision.rigidbody.transform.forward * 7f - transform.position);
			SlamInDirection(direction2);
			bulletCollisions.ballSmacked = true;
			AudioSource.PlayClipAtPoint(bulletSound3, new Vector3(0f, 0f, 0f), SfxManager.GetSoundVolume());
			// Deferred to Update, which plays the heavy impact effects next frame.
			hitByBigBullet = true;
		}
	}

	private void SlamInDirection(Vector3 direction)
	{
		// Always launches at exactly maxSpeed, whatever the length of the direction. A zero vector
		// gives zero velocity.
		myRigidbody.velocity = direction.normalized * maxSpeed;
	}

	public virtual void MakeSlam2()
	{
		// Chained slams stack higher. The first sets -2, then -1.8, -1.6 and so on. Each array
		// shift below takes 0.1 back off.
		heightChange.y = heightChange.y + 0.2f;
		if (currentSlamObj == null)
		{
			heightChange.y = -2f;
		}
		// The local named transform is the new marker. base.transform is the ball it follows.
		Transform transform = (Transform)UnityEngine.Object.Instantiate(slamFollowObj, lastPosNoSlam + heightChange, Quaternion.Euler(-90f, 0f, 0f));
		slamFollowTut slamFollowTut = (slamFollowTut)transform.GetComponent(typeof(slamFollowTut));
		slamFollowTut.objToFollow = base.transform;
		slamFollowTut slamFollowTut2;
		// Links the old and new markers both ways and stops the old one updating its trail or
		// following under the ball. Only a chain's first marker gets firstTrail.
		if (currentSlamObj != null)
		{
			slamFollowTut2 = (slamFollowTut)currentSlamObj.GetComponent(typeof(slamFollowTut));
			slamFollowTut.updateTrail = false;
			slamFollowTut2.updateTrail = false;
			slamFollowTut2.updateUnderBall = false;
			slamFollowTut.prevSlamObj = currentSlamObj;
			slamFollowTut2.nextSlamObj = transform;
		}
		if (currentSlamObj == null)
		{
			slamFollowTut.firstTrail = true;
		}
		currentSlamObj = transform;
		int i;
		// Fills the first empty slot. Filling slot 7 means the array is full, so the oldest marker
		// in slot 0 is destroyed and a shift is requested.
		for (i = 0; i < slamObjs.Length; i++)
		{
			if (slamObjs[i] == null)
			{
				slamObjs[i] = currentSlamObj;
				if (i == slamObjs.Length - 1)
				{
					moveArray = true;
					UnityEngine.Object.Destroy(slamObjs[0].gameObject);
				}
				break;
			}
		}
		// Moves slots 1 to 7 into 0 to 6 and lowers each by 0.1, leaving slot 7 empty for the next
		// slam. From then on every slam fills slot 7 and evicts the oldest.
		if (moveArray)
		{
			Transform[] array = new Transform[slamObjs.Length];
			for (i = 0; i < slamObjs.Length; i++)
			{
				if (i < slamObjs.Length - 1)
				{
					array[i] = slamObjs[i + 1];
					float num2 = array[i].transform.position.y - 0.1f;
					Vector3 position = array[i].transform.position;
					position.y = num2;
					array[i].transform.position = position;
				}
			}
			slamObjs = array;
			heightChange.y = heightChange.y - 0.1f;
		}
		moveArray = false;
		if (currentSlamObj != null)
		{
			colorScript colorScript = (colorScript)transform.Find("trailBall").GetComponent(typeof(colorScript));
			colorScript colorScript2 = (colorScript)transform.Find("cubeFollow").GetComponent(typeof(colorScript));
			colorScript colorScript3 = (colorScript)transform.Find("underBall").GetComponent(typeof(colorScript));
			colorScript.Walls = false;
			colorScript.PlayerOne = collisionPlayerOne;
			colorScript.PlayerTwo = collisionPlayerTwo;
			colorScript.PlayerThree = collisionPlayerThree;
			colorScript.PlayerFour = collisionPlayerFour;
			// Players one and three collapse into P1OverFloor, and two and four into P2OverFloor.
			// The same mapping repeats for all three child renderers.
			if (collisionPlayerOne || collisionPlayerThree)
			{
				colorScript.PlayerOne = false;
				colorScript.PlayerThree = false;
				colorScript.P1OverFloor = true;
			}
			if (collisionPlayerTwo || collisionPlayerFour)
			{
				colorScript.PlayerTwo = false;
				colorScript.PlayerFour = false;
				colorScript.P2OverFloor = true;
			}
			colorScript2.Walls = false;
			colorScript2.PlayerOne = collisionPlayerOne;
			colorScript2.PlayerTwo = collisionPlayerTwo;
			colorScript2.PlayerThree = collisionPlayerThree;
			colorScript2.PlayerFour = collisionPlayerFour;
			if (collisionPlayerOne || collisionPlayerThree)
			{
				colorScript2.PlayerOne = false;
				colorScript2.PlayerThree = false;
				colorScript2.P1OverFloor = true;
			}
			if (collisionPlayerTwo || collisionPlayerFour)
			{
				colorScript2.PlayerTwo = false;
				colorScript2.PlayerFour = false;
				colorScript2.P2OverFloor = true;
			}
			colorScript3.Walls = false;
			colorScript3.PlayerOne = collisionPlayerOne;
			colorScript3.PlayerTwo = collisionPlayerTwo;
			colorScript3.PlayerThree = collisionPlayerThree;
			colorScript3.PlayerFour = collisionPlayerFour;
			if (collisionPlayerOne || collisionPlayerThree)
			{
				colorScript3.PlayerOne = false;
				colorScript3.PlayerThree = false;
				colorScript3.P1OverFloor = true;
			}
			if (collisionPlayerTwo || collisionPlayerFour)
			{
				colorScript3.PlayerTwo = false;
				colorScript3.PlayerFour = false;
				colorScript3.P2OverFloor = true;
			}
			// With no team flag set, the markers fall back to the wall colour.
			if (!collisionPlayerOne && !collisionPlayerTwo && !collisionPlayerThree && !collisionPlayerFour)
			{
				colorScript.Walls = true;
				colorScript2.Walls = true;
				colorScript3.Walls = true;
			}
		}
	}

	public virtual void SetCollisionColors(colorScript colors)
	{
		// A null argument leaves the previous flags in place. For example, a smack by a bullet
		// with no colorScript keeps the last team.
		if (!(colors == null))
		{
			collisionPlayerOne = colors.PlayerOne;
			collisionPlayerTwo = colors.PlayerTwo;
			collisionPlayerThree = colors.PlayerThree;
			collisionPlayerFour = colors.PlayerFour;
		}
	}

	public virtual void Main()
	{
	}
}
