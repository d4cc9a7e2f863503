/*
 * Scrolls this object along z in unscaled time, from input or from an automatic scroll, clamped
 * between bottom and 0, with a stop at z -48.1. Movement waits timeToWait seconds after start and
 * pauses while the controller dialog is open. Moving back past -48.1 toward 0 catches and locks
 * the object there until input returns to zero. snapTo eases it to -48.1 instead of moving it.
 */
using System;
using UnityEngine;

[Serializable]
public class gameObjMover : MonoBehaviour
{
	public bool isActive;

	public bool snapTo;

	public bool scrollLock;

	public bool hitScrollLockZone;

	public float timeToWait;

	private float timeToWaitCount;

	private bool waited;

	public bool destroyOnStart;

	public float allVerticalInput;

	public Vector3 allSticksDir;

	private float bottom;

	private bool autoScrolling;

	public float autoScrollSpeed;

	private float cutoffPoint;

	public gameObjMover()
	{
		hitScrollLockZone = true;
		timeToWait = 1.25f;
		bottom = -110f;
		cutoffPoint = -10f;
	}

	public virtual void Start()
	{
		if (destroyOnStart)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Standard goal values or challenge mode raise the floor from -110 to -107.
		if (GoalValues.IsStandardValues() || Globals.ChallengeMode)
		{
			bottom += 3f;
		}
	}

	public virtual void Update()
	{
		if (ControllerDisconnectedNotification.DialogOpen)
		{
			return;
		}
		if (!waited)
		{
			timeToWaitCount += Time.unscaledDeltaTime;
			if (!(timeToWaitCount <= timeToWait))
			{
				waited = true;
			}
		}
		if (!(transform.position.z >= 0f) && !(transform.position.z <= -48.1f) && !autoScrolling)
		{
			// Positive input moves z down through the -70 factor. Given a positive
			// autoScrollSpeed, the scroll heads for -48.1 at or above cutoffPoint (-10), and
			// toward 0 below it.
			allVerticalInput = ((!(transform.position.z >= cutoffPoint)) ? (-autoScrollSpeed) : autoScrollSpeed);
			autoScrolling = true;
		}
		if (transform.position.z >= 0f || !(transform.position.z > -48.1f))
		{
			autoScrolling = false;
		}
		if (!autoScrolling)
		{
			// In challenge mode only arenaSelectMenu.arcadeSlotOne's input is read.
			allVerticalInput = ((!Globals.ChallengeMode) ? InputWrapper.GetMoveVerticalAllPlayers() : InputWrapper.GetMoveVertical(arenaSelectMenu.arcadeSlotOne));
		}
		allSticksDir = new Vector3(0f, 0f, allVerticalInput);
		if (waited && isActive && !snapTo)
		{
			// For example, input 1 held for 0.1 seconds moves z by -7.
			transform.position = transform.position + allSticksDir * -70f * Time.unscaledDeltaTime;
			if (autoScrolling && !(transform.position.z > -48.1f))
			{
				scrollLock = true;
				hitScrollLockZone = true;
				allSticksDir = Vector3.zero;
				float z = -48.1f;
				Vector3 position = transform.position;
				position.z = z;
				Vector3 vector3 = (transform.position = position);
			}
		}
		if (!(transform.position.z < -48.1f) && isActive && !snapTo)
		{
			// Arriving from below, with hitScrollLockZone cleared, catches the object at -48.1 and
			// locks it.
			if (!scrollLock && !hitScrollLockZone)
			{
				scrollLock = true;
				hitScrollLockZone = true;
				allSticksDir = Vector3.zero;
				float z2 = -48.1f;
				Vector3 position2 = transform.position;
				position2.z = z2;
				Vector3 vector5 = (transform.position = position2);
			}
			else if (scrollLock && hitScrollLockZone)
			{
				// While locked, input that would move toward 0 is cancelled, and releasing input
				// unlocks.
				if (!(allSticksDir.z >= 0f))
				{
					float z3 = -48.1f;
					Vector3 position3 = transform.position;
					position3.z = z3;
					Vector3 vector7 = (transform.position = position3);
				}
				if (allVerticalInput == 0f)
				{
					scrollLock = false;
				}
			}
		}
		else if (isActive && !snapTo)
		{
			scrollLock = false;
			hitScrollLockZone = false;
		}
		if (!(transform.position.z <= 0f))
		{
			int z4 = 0;
			Vector3 position4 = transform.position;
			position4.z = z4;
			Vector3 vector9 = (transform.position = position4);
		}
		if (!(transform.position.z >= bottom))
		{
			float z5 = bottom;
			Vector3 position5 = transform.position;
			position5.z = z5;
			Vector3 vector11 = (transform.position = position5);
		}
		if (!snapTo)
		{
			return;
		}
		float z6 = Mathf.Lerp(transform.position.z, -48.1f, 12 * Time.unscaledDeltaTime);
		Vector3 position6 = transform.position;
		position6.z = z6;
		Vector3 vector13 = (transform.position = position6);
		if (!(Mathf.Abs(transform.position.z - -48.1f) >= 0.001f))
		{
			snapTo = false;
		}
	}
}
