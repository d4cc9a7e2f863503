using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Ship controller on the ship root (the full twin of playerMoveTutorial): the stick, or the slot's
/// BotBrain, steers it through MoveInDirection/FaceDirection; shots stun it, the spawn blink uses
/// layer 22, walls, ships and barriers push it back. The exhaust plume is playerOneExhaust's.
/// </summary>
[System.Serializable]
public class playerOneMove : NetworkBehaviour
{
	[SyncVar]
	public int whichPlayer = 1;
	[SyncVar]
	public bool sideLeft = true;
	public float speed = 10;
	public float drag = 0.4f;
	public Vector3 leftStickDir;
	public float stunTimer;
	public float myVelocity;
	public bool blinking;
	public bool bulletHitting;
	public bool isFalling;
	public bool stuckInSpawn;
	public Transform blinkGraphic;
	public Transform deathPauseObj;
	public playerNetworkSetup networkSetupScript;
	private bool showInitials;
	private bool botChecked;
	private float blinkingCounter;
	private float blinkingMax = 1.2f;
	private float wallHitTime;
	private bool hitWallHitTime;
	private Vector3 hitWallPoint;
	private Rigidbody myRigidbody;
	private AudioClip bulletHitsPlayer;
	private AudioClip wallBonk;
	// Knock-back speed and stun length for bullet2, bullet3 and bullet5 (shot levels 1 to 3).
	private float[] stunSpeeds = { 25, 30, 35 };
	private float[] stunLengths = { 0.2f, 0.8f, 0.8f };

	public virtual void Awake()
	{
		myRigidbody = GetComponent<Rigidbody>();
		networkSetupScript = (playerNetworkSetup)GetComponent(typeof(playerNetworkSetup));
	}

	public virtual void OnEnable()
	{
		MotherBrain.AddPlayer(gameObject);
	}

	public virtual void OnDisable()
	{
		MotherBrain.RemovePlayer(gameObject);
	}

	public virtual void Start()
	{
		bulletHitsPlayer = SfxManager.Instance().bulletHitsPlayer;
		wallBonk = SfxManager.Instance().wallBonk;
		// Online ships start held in their spawn bubble until their player presses Shoot
		// (playerOneFire.Update calls UnstickSpawnBubble).
		if (Globals.UnetMultiplayer) stuckInSpawn = true;
		SetUpBot();
	}

	/// <summary>
	/// Builds the slot's BotBrain once, after the spawner has set whichPlayer and sideLeft (BotBrain.Awake
	/// reads sideLeft). InitialsMarkerGenerator.Start reaches it through ShouldShowInitials before it
	/// reads botBehavior, whatever order the two Starts run in.
	/// </summary>
	private void SetUpBot()
	{
		if (botChecked) return;
		botChecked = true;
		if (MotherBrain.IsBotControlled(whichPlayer)) MotherBrain.RequestBotBrain(whichPlayer);
	}

	public virtual void ShowInitialsMarkerOnSpawn()
	{
		showInitials = true;
	}

	public virtual bool ShouldShowInitials()
	{
		SetUpBot();
		return showInitials;
	}

	public virtual void UnstickSpawnBubble()
	{
		stuckInSpawn = false;
		blinking = true;
		blinkingCounter = 0;
	}

	public virtual void Update()
	{
		// The end of a match clears the field, as the rings, balls and barriers clear themselves.
		if (Globals.RestartKillStuff)
		{
			Destroy(gameObject);
			return;
		}
		stunTimer -= Time.deltaTime;
		myVelocity = myRigidbody.velocity.magnitude;
		int layer = blinking ? 22 : 12;
		if (gameObject.layer != layer)
		{
			gameObject.layer = layer;
			if (blinkGraphic != null) blinkGraphic.gameObject.SetActive(blinking);
		}
		if (blinking)
		{
			blinkingCounter += Time.deltaTime;
			if (blinkingCounter > blinkingMax)
			{
				blinkingCounter = 0;
				blinking = false;
			}
		}
		if (hitWallHitTime)
		{
			// For 0.25 s after touching a wall, ship or barrier the push away from the contact keeps acting.
			wallHitTime += Time.deltaTime;
			myRigidbody.AddForce(hitWallPoint * 50 * speed * SetVariables.ThrustMod * Time.deltaTime);
			if (wallHitTime > 0.25f)
			{
				hitWallHitTime = false;
				wallHitTime = 0;
			}
		}
		// An online ship waits in its bubble where a ring on its team's spawn point would release it (the arena sets
		// the points once it is in); its owner holds it there and the ship's transform carries it to the other peers.
		if (stuckInSpawn && hasAuthority) transform.position = togglePlayers.current.GetPlayerSpawnPoint(sideLeft, whichPlayer) + Vector3.up * -20;
		if (stuckInSpawn || (Globals.GamePaused != 0 && !Globals.UnetMultiplayer)) return;
		BotBrain brain = (BotBrain)GetComponent(typeof(BotBrain));
		if (brain != null && MotherBrain.IsBotControlled(whichPlayer))
		{
			leftStickDir = Vector3.zero;
			brain.BotControl();
			return;
		}
		// Online only the local ship reads a pad, always pad 1; the others move by the network.
		int pad = whichPlayer;
		if (Globals.UnetMultiplayer)
		{
			if (networkSetupScript == null || !networkSetupScript.locallyControlled) return;
			pad = 1;
		}
		Vector2 move = InputWrapper.GetMove(pad);
		MoveInDirection(new Vector3(move.x, 0, move.y));
	}

	/// <summary>
	/// Turns towards direction and thrusts by its length (clamped to 1); zero means no thrust.
	/// </summary>
	public virtual void MoveInDirection(Vector3 direction)
	{
		leftStickDir = direction;
		float curMag = Mathf.Clamp(direction.magnitude, 0, 1);
		direction = direction.normalized * curMag;
		direction.y = 0;
		FaceDirection(direction);
		Vector3 force = transform.forward * speed * direction.magnitude * (Time.deltaTime * 80) * SetVariables.ThrustMod;
		if (!float.IsNaN(force.x)) myRigidbody.AddForce(force);
		myRigidbody.drag = drag * (direction.magnitude > 0.1f ? SetVariables.DragMod : SetVariables.DragMod2);
	}

	/// <summary>
	/// Turns only; a zero direction keeps the facing. Paused time (deltaTime 0) turns with unscaled time.
	/// </summary>
	public virtual void FaceDirection(Vector3 direction)
	{
		direction.y = 0;
		if (direction.normalized == Vector3.zero || float.IsNaN(direction.x)) return;
		float dt = Time.deltaTime != 0 ? Time.deltaTime : Time.unscaledDeltaTime;
		transform.forward = Vector3.Lerp(transform.forward, direction.normalized, 15 * dt);
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		string collisionTag = collision.gameObject.tag;
		int level = collisionTag == "bullet2" ? 1 : collisionTag == "bullet3" ? 2 : collisionTag == "bullet5" ? 3 : 0;
		if (level > 0)
		{
			// Knocked along the shot's last velocity, or its facing when that is zero.
			VelocityTracker tracker = (VelocityTracker)collision.gameObject.GetComponent(typeof(VelocityTracker));
			Vector3 dir = tracker != null ? tracker.lastVelocity : Vector3.zero;
			if (dir == Vector3.zero) dir = collision.gameObject.transform.forward;
			bulletHitting = true;
			Stun(dir.normalized, stunSpeeds[level - 1], stunLengths[level - 1], true);
		}
		if (collisionTag == "Asteroid" && !Globals.TutorialMode && gameStatTracker.Instance != null && (!Globals.UnetMultiplayer || isServer))
		{
			gameStatTracker.Instance.BallHitsPlayer(whichPlayer);
		}
		if (PushesBack(collision))
		{
			AudioSource.PlayClipAtPoint(wallBonk, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
		}
	}

	public virtual void OnCollisionStay(Collision collision)
	{
		if (PushesBack(collision)) myRigidbody.AddForce(hitWallPoint * 50);
	}

	private bool PushesBack(Collision collision)
	{
		string t = collision.gameObject.tag;
		if (t != "wall" && t != "barrier1" && t != "playerOne" && t != "playerTwo" && t != "playerThree" && t != "playerFour" && t != "playerFive" && t != "playerSix") return false;
		// Not normalised: a contact farther from the centre pushes harder.
		hitWallPoint = -(collision.contacts[0].point - transform.position);
		hitWallHitTime = true;
		wallHitTime = 0;
		return true;
	}

	public virtual void Stun(Vector3 bounceDirection, float bounceSpeed, float stunTime, bool deathPause)
	{
		Vector3 above = transform.position + new Vector3(0, 5, 0);
		Pooled("Shard", above, Quaternion.identity);
		GameObject kite = ObjectPool.current.GetPoolObj("Kite");
		if (kite != null)
		{
			// Aimed along the knock-back, tipped 90 degrees and shifted 6 units along its right axis.
			kite.transform.position = above;
			kite.transform.forward = bounceDirection;
			kite.transform.rotation = Quaternion.Euler(-90, kite.transform.rotation.eulerAngles.y - 90, kite.transform.rotation.eulerAngles.z);
			kite.transform.position = kite.transform.position - (kite.transform.right * 6);
			kite.SetActiveRecursively(true);
		}
		// A stun starts the blink halfway, so it lasts 0.6 s.
		blinking = true;
		blinkingCounter = blinkingMax * 0.5f;
		stunTimer = stunTime;
		// Velocity is replaced and drag zeroed, so the knock-back speed is exact until the next move.
		myRigidbody.velocity = bounceDirection.normalized * bounceSpeed;
		myRigidbody.drag = 0;
		Pooled("BulletExplode", transform.position, transform.rotation);
		AudioSource.PlayClipAtPoint(bulletHitsPlayer, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
		if (deathPause && deathPauseObj != null && !Globals.UnetMultiplayer)
		{
			Instantiate(deathPauseObj, transform.position, transform.rotation);
		}
	}

	private void Pooled(string poolType, Vector3 position, Quaternion rotation)
	{
		GameObject obj = ObjectPool.current.GetPoolObj(poolType);
		if (obj == null) return;
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActiveRecursively(true);
	}

	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		if (forceAll)
		{
			writer.WritePackedUInt32((uint)this.whichPlayer);
			writer.Write(this.sideLeft);
			return true;
		}
		bool flag = false;
		if ((this.syncVarDirtyBits & 1U) != 0U)
		{
			writer.WritePackedUInt32(this.syncVarDirtyBits);
			flag = true;
			writer.WritePackedUInt32((uint)this.whichPlayer);
		}
		if ((this.syncVarDirtyBits & 2U) != 0U)
		{
			if (!flag)
			{
				writer.WritePackedUInt32(this.syncVarDirtyBits);
				flag = true;
			}
			writer.Write(this.sideLeft);
		}
		if (!flag)
		{
			writer.WritePackedUInt32(this.syncVarDirtyBits);
		}
		return flag;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
		if (initialState)
		{
			this.whichPlayer = (int)reader.ReadPackedUInt32();
			this.sideLeft = reader.ReadBoolean();
			return;
		}
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			this.whichPlayer = (int)reader.ReadPackedUInt32();
		}
		if ((num & 2) != 0)
		{
			this.sideLeft = reader.ReadBoolean();
		}
	}
}
