/*
 * Drives a networked ball: each frame it tracks possession time and zone changes, it scores a goal
 * when it enters a trigger tagged leftwall or rightwall, it bounces off walls, and it removes
 * itself after a goal, a restart or a field-size change. Every enabled instance sits in a shared
 * static list, which goal handling walks to clear each ball's zone flag. Goal and collision
 * handlers run their effects locally. When this instance is the server in a multiplayer game, they
 * repeat those effects on clients through ClientRpc calls, whose receivers the static constructor
 * registers under integer keys. The two scores travel as SyncVars through OnSerialize and
 * OnDeserialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[Serializable]
public partial class asteroidHitSpikeBlackHole : NetworkBehaviour
{
	/// <summary>
	/// All currently enabled balls. OnEnable adds an instance and OnDisable removes it, so the
	/// count always equals the number of active instances, including pooled balls that are reused.
	/// </summary>
	[NonSerialized]
	private static LinkedList<asteroidHitSpikeBlackHole> ballCollection;
	
	public UnityEngine.GameObject explodestroidPrefab;

	public Transform triangleObj;

	public Transform scoreEnhanceObj;

	/// <summary>
	/// Set on the instance that sends Cmd_ScoreEnhance, so that when the matching Rpc_ScoreEnhance
	/// comes back to that same instance it skips a second spawn and clears this flag instead.
	/// </summary>
	private bool madeScoreEnhance;
	
	public Transform goalFlopperObj;

	public Transform asteroidDeath;

	public Transform goalBlobber;

	public Transform slamsHolderPref;
	
	/// <summary>
	/// Guards one-time effects: the explosion from a field-size change and the goal effects, stat
	/// and score copy in the overlap handlers. Because both paths share this flag, a ball that
	/// already exploded from a field-size change records no goal.
	/// </summary>
	public bool madeExplosion;
	
	private AudioClip clip;
	
	private AudioClip wallBonk;

	public Transform asteroidCompanionPrefab;

	/// <summary>
	/// Both sizes hold boxed floats from VideoballPrefs and are compared with
	/// RuntimeServices.EqualityOperator, not with ==, so that the comparison is by value rather
	/// than by reference.
	/// </summary>
	public object previousFieldSize;

	public object currentFieldSize;

	/// <summary>
	/// Once true, every later Update takes the removal branch instead of the movement and zone
	/// logic; only ResetBall clears it.
	/// </summary>
	private bool destroyOnce;

	/// <summary>
	/// Set by a goal and consumed by the next Update, which spawns the score-enhance object;
	/// haveMadeEnhance then blocks further spawns until ResetBall.
	/// </summary>
	private bool canMakeScoreEnhance;

	private bool haveMadeEnhance;

	private Vector3 bulletOrigin;

	/// <summary>
	/// True after the ball has crossed into a different FieldZone; SetAllNotMovedSinceGoal clears
	/// it on every active ball after any goal.
	/// </summary>
	public bool changedZonesSinceScoring;
	
	public int bulletStrength;
	
	public wobbleGeneral scaleChangerWhenHit;
	
	/// <summary>
	/// This and the two fields below form a short history of distinct hitters. Each holds -1 until
	/// that many different players have hit the ball.
	/// </summary>
	public int lastHitByPlayer;
	
	public int twoHitsAgoPlayer;
	
	public int threeHitsAgoPlayer;

	public Vector3 hitPoint;
	
	/// <summary>
	/// Counts every call to SetHitPoint, including repeat hits by the same player.
	/// </summary>
	public int timesHit;
	
	public int consecutiveHits;
	
	public FieldZone firstHitZone;

	public int rallyCount;

	public FieldZone lastZone;

	public float wallBounce = 800f;

	public asteroidScale asteroidScaleScript;

	public wobbleGeneral asteroidWobbleScript;

	/// <summary>
	/// The Time.time of the last received network-view update; the gap to the next update becomes
	/// syncDelay.
	/// </summary>
	private float lastSynchronizationTime;

	private float syncDelay;

	private float syncTime;

	private Vector3 syncStartPosition = Vector3.zero;

	private Vector3 syncEndPosition = Vector3.zero;

	/// <summary>
	/// Synced by dirty bit 1, and player2Score by bit 2. The Networkplayer1Score and
	/// Networkplayer2Score setters set these bits, and OnSerialize and OnDeserialize read and write
	/// the values in that bit order.
	/// </summary>
	[SyncVar]
	public int player1Score;

	[SyncVar]
	public int player2Score;

	/// <summary>
	/// Keys for the command and the RPCs. Each Call method writes its key into the message, and the
	/// static constructor maps the same key to the Invoke handler, so a key must match on both
	/// sides.
	/// </summary>
	private static int kCmdCmd_ScoreEnhance;

	private static int kRpcRpc_ScoreEnhance;

	private static int kRpcRpc_MakeWallBonk;

	private static int kRpcRpc_MakeWobble;

	private static int kRpcRpc_MakeBallShrink;

	private static int kRpcRpc_MakeExplodestroidSmall;

	private static int kRpcRpc_PlayClip;

	private static int kRpcRpc_UpdateScores;

	public asteroidHitSpikeBlackHole()
	{
		// -1 marks "no hitter yet"; ResetBall restores the same values when a pooled ball is
		// reused.
		this.lastHitByPlayer = -1;
		this.twoHitsAgoPlayer = -1;
		this.threeHitsAgoPlayer = -1;
		this.wallBounce = (float)800;
		this.syncStartPosition = Vector3.zero;
		this.syncEndPosition = Vector3.zero;
	}

	static asteroidHitSpikeBlackHole()
	{
		// The list is created before any instance can run OnEnable, so AddFirst never sees a null
		// collection.
		ballCollection = new LinkedList<asteroidHitSpikeBlackHole>();
		kCmdCmd_ScoreEnhance = -967929302;
		// The command and each RPC are registered against this type with the matching Invoke
		// method. An incoming message whose key matches is routed to that handler with the target
		// behaviour and a reader positioned after the netId.
		NetworkBehaviour.RegisterCommandDelegate(typeof(asteroidHitSpikeBlackHole), kCmdCmd_ScoreEnhance, new NetworkBehaviour.CmdDelegate(InvokeCmdCmd_ScoreEnhance));
		kRpcRpc_ScoreEnhance = 1618467348;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_ScoreEnhance, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_ScoreEnhance));
		kRpcRpc_MakeWallBonk = -947663334;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_MakeWallBonk, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeWallBonk));
		kRpcRpc_MakeWobble = -1878863753;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_MakeWobble, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeWobble));
		kRpcRpc_MakeBallShrink = 140770766;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_MakeBallShrink, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeBallShrink));
		kRpcRpc_MakeExplodestroidSmall = -1801871885;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_MakeExplodestroidSmall, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeExplodestroidSmall));
		kRpcRpc_PlayClip = -54805764;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_PlayClip, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_PlayClip));
		kRpcRpc_UpdateScores = 745219234;
		NetworkBehaviour.RegisterRpcDelegate(typeof(asteroidHitSpikeBlackHole), kRpcRpc_UpdateScores, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_UpdateScores));
		NetworkCRC.RegisterBehaviour("asteroidHitSpikeBlackHole", 0);
	}

	/// <summary>
	/// Counts enabled balls only, since disabled pooled balls have been removed from the list.
	/// </summary>
	public static int currentActiveBalls()
	{
		return ballCollection.Count;
	}

	/// <summary>
	/// Returns a pooled ball to a fresh state: goal and explosion guards off, hit history back to
	/// -1, and all hit and rally counters at zero.
	/// </summary>
	public virtual void ResetBall()
	{
		this.madeExplosion = false;
		this.destroyOnce = false;
		this.canMakeScoreEnhance = false;
		this.haveMadeEnhance = false;
		this.changedZonesSinceScoring = false;
		this.lastHitByPlayer = -1;
		this.twoHitsAgoPlayer = -1;
		this.threeHitsAgoPlayer = -1;
		this.timesHit = 0;
		this.consecutiveHits = 0;
		this.rallyCount = 0;
	}

	/// <summary>
	/// The pool reactivates balls instead of creating them, so state is reset here. Both field
	/// sizes start equal so that Update does not read the first frame as a size change. Velocities
	/// are zeroed so that a reused ball does not keep its old motion.
	/// </summary>
	public virtual void OnEnable()
	{
		this.ResetBall();
		this.currentFieldSize = VideoballPrefs.GetFloat("FieldSize");
		this.previousFieldSize = VideoballPrefs.GetFloat("FieldSize");
		this.lastZone = fieldZone.PositionToZone(base.transform.position);
		base.GetComponent<Rigidbody>().velocity = Vector3.zero;
		base.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		asteroidHitSpikeBlackHole.ballCollection.AddFirst(this);
		MotherBrain.AddBall(base.gameObject);
	}

	public virtual void OnDisable()
	{
		// Deregisters from both the local list and MotherBrain, and it turns the wobble off and
		// allows scaling again, so the next activation starts without a leftover effect.
		asteroidHitSpikeBlackHole.ballCollection.Remove(this);
		MotherBrain.RemoveBall(base.gameObject);
		this.asteroidWobbleScript.enabled = false;
		this.asteroidScaleScript.canScale = true;
	}

	public virtual void Start()
	{
		// The clips are cached once from the shared SfxManager; wall, goal and RPC sound calls use
		// these cached fields.
		this.clip = SfxManager.Instance().clip;
		this.wallBonk = SfxManager.Instance().wallBonk;
	}

	/// <summary>
	/// The order matters: stats first, then the pending score-enhance spawn, then removal or
	/// field-size and zone checks. The removal branch skips the zone logic, so a ball that is
	/// leaving sends no zone change.
	/// </summary>
	public virtual void Update()
	{
		asteroidHitSpikeBlackHole _asteroidHitSpikeBlackHole = this;
		if (!Globals.TutorialMode)
		{
			gameStatTracker.Instance.AccumulateBallTime(Time.deltaTime);
		}
		// Possession is credited to the team opposite the zone: time spent in the Left zone counts
		// for the right team, and time in the Right zone counts for the left team. Time in any
		// other zone is not credited.
		if (fieldZone.PositionToZone(base.transform.position) == FieldZone.Left)
		{
			if (!Globals.TutorialMode)
			{
				gameStatTracker.Instance.AccumulateRightTeamPossessionTime(Time.deltaTime);
			}
		}
		else if (fieldZone.PositionToZone(base.transform.position) == FieldZone.Right && !Globals.TutorialMode)
		{
			gameStatTracker.Instance.AccumulateLeftTeamPossessionTime(Time.deltaTime);
		}
		if (this.canMakeScoreEnhance && !this.haveMadeEnhance)
		{
			UnityEngine.Object.Instantiate(this.scoreEnhanceObj, Vector3.zero, Quaternion.identity);
			this.canMakeScoreEnhance = false;
			this.haveMadeEnhance = true;
			// In multiplayer the local spawn is followed by a command. The server then broadcasts
			// Rpc_ScoreEnhance, and the madeScoreEnhance flag keeps this instance from spawning a
			// second copy when the RPC arrives here.
			if (Globals.UnetMultiplayer)
			{
				this.madeScoreEnhance = true;
				_asteroidHitSpikeBlackHole.CallCmd_ScoreEnhance();
			}
		}
		// A global restart forces every ball down the removal path on its next Update.
		if (Globals.RestartKillStuff)
		{
			this.destroyOnce = true;
		}
		if (this.destroyOnce)
		{
			// Offline play and networked clients return the object to the "Ball" pool. The server
			// instead pushes the current displayed scores to clients and then unspawns the object
			// across the network.
			if (!Globals.UnetMultiplayer || !base.isServer)
			{
				ObjectPool.current.DeactivatePoolObj(base.gameObject, "Ball");
			}
			else
			{
				_asteroidHitSpikeBlackHole.CallRpc_UpdateScores(displayScores.P1Score, displayScores.P2Score);
				_asteroidHitSpikeBlackHole.Cmd_NetworkDestroy();
			}
		}
		else
		{
			this.currentFieldSize = VideoballPrefs.GetFloat("FieldSize");
			// Any change of the stored FieldSize preference while the ball is live removes the
			// ball, and the first such change also spawns a half-scale explosion at its position.
			if (!RuntimeServices.EqualityOperator(this.currentFieldSize, this.previousFieldSize))
			{
				if (!this.madeExplosion)
				{
					GameObject poolObj = ObjectPool.current.GetPoolObj("Explodestroid");
					poolObj.transform.position = base.transform.position;
					poolObj.transform.rotation = Quaternion.identity;
					poolObj.transform.localScale = new Vector3(0.5f, (float)0.5, (float)0.5);
					poolObj.SetActiveRecursively(true);
					this.madeExplosion = true;
				}
				this.destroyOnce = true;
			}
			FieldZone zone = fieldZone.PositionToZone(base.transform.position);
			// Only a real zone transition sets the flag and notifies the multigoal tracker.
			// lastZone is then updated every frame, so each crossing is reported once.
			if (this.lastZone != zone)
			{
				this.changedZonesSinceScoring = true;
				if (!Globals.TutorialMode && !Globals.TutorialMode)
				{
					multigoalTracker.Instance.BallMovedToZone(zone);
				}
			}
			this.lastZone = zone;
			// Re-read after the checks so that the comparison on the next frame only fires on a
			// new change.
			this.previousFieldSize = VideoballPrefs.GetFloat("FieldSize");
		}
	}

	public virtual void Cmd_NetworkDestroy()
	{
		// Only meaningful on the server; Update calls it only when Globals.UnetMultiplayer and
		// isServer are both true.
		UnityEngine.Networking.NetworkServer.UnSpawn(base.gameObject);
	}

	[Command]
	public virtual void Cmd_ScoreEnhance()
	{
		asteroidHitSpikeBlackHole _asteroidHitSpikeBlackHole = this;
		_asteroidHitSpikeBlackHole.CallRpc_ScoreEnhance();
	}

	[ClientRpc]
	public virtual void Rpc_ScoreEnhance()
	{
		// On the instance that sent the command, the object already exists locally, so the RPC
		// only clears the pending flag. Every other client spawns the object and marks the enhance
		// as done so that its own Update does not spawn it again.
		if (!this.madeScoreEnhance)
		{
			UnityEngine.Object.Instantiate(this.scoreEnhanceObj, Vector3.zero, Quaternion.identity);
			this.canMakeScoreEnhance = false;
			this.haveMadeEnhance = true;
		}
		else
		{
			this.madeScoreEnhance = false;
		}
	}

	[ClientRpc]
	public virtual void Rpc_MakeWallBonk()
	{
		AudioSource.PlayClipAtPoint(this.wallBonk, new Vector3((float)0, (float)0, (float)0), SfxManager.GetSoundVolume());
	}

	[ClientRpc]
	public virtual void Rpc_MakeWobble(float netWobbleAmount)
	{
		// Applies the server's wobble amount so that clients match the 0.22 set locally in
		// OnCollisionEnter.
		this.scaleChangerWhenHit.amountTemp = netWobbleAmount;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		asteroidHitSpikeBlackHole _asteroidHitSpikeBlackHole = this;
		// Every collision kicks the hit wobble. In multiplayer only the server broadcasts it, and
		// clients receive the same value through Rpc_MakeWobble.
		if (this.scaleChangerWhenHit != null)
		{
			this.scaleChangerWhenHit.amountTemp = 0.22f;
			if (Globals.UnetMultiplayer && base.isServer)
			{
				_asteroidHitSpikeBlackHole.CallRpc_MakeWobble(0.22f);
			}
		}
		if (collision.gameObject.tag == "wall")
		{
			// Offline, the bonk plays locally. A networked server plays it and also tells clients
			// to play it; a networked non-server instance plays nothing here and relies on that
			// RPC.
			if (!Globals.UnetMultiplayer)
			{
				AudioSource.PlayClipAtPoint(this.wallBonk, new Vector3((float)0, (float)0, (float)0), SfxManager.GetSoundVolume());
			}
			else if (base.isServer)
			{
				AudioSource.PlayClipAtPoint(this.wallBonk, new Vector3((float)0, (float)0, (float)0), SfxManager.GetSoundVolume());
				_asteroidHitSpikeBlackHole.CallRpc_MakeWallBonk();
			}
			// The push points from the first contact point back toward the ball's centre, so it
			// moves the ball away from the wall. It is only applied below a speed of 8. For
			// example, a contact 0.5 units away adds a force of 0.5 × 800 = 400 along that
			// direction, so a larger offset gives a stronger push.
			Vector3 vector = -(collision.contacts[0].point - base.transform.position);
			if (base.GetComponent<Rigidbody>().velocity.magnitude < 8f)
			{
				base.GetComponent<Rigidbody>().AddForce(vector * this.wallBounce);
			}
		}
	}

	[ClientRpc]
	public virtual void Rpc_MakeBallShrink()
	{
		this.MakeBallShrink();
	}

	public virtual void MakeBallShrink()
	{
		// Takes a "BallShrink" effect from the pool and places it at the ball, rotated -90 degrees
		// about X before activation.
		GameObject poolObj = ObjectPool.current.GetPoolObj("BallShrink");
		poolObj.transform.position = base.transform.position;
		poolObj.transform.rotation = Quaternion.Euler((float)(-90), (float)0, (float)0);
		poolObj.SetActiveRecursively(true);
	}

	[ClientRpc]
	public virtual void Rpc_MakeExplodestroidSmall()
	{
		this.MakeExplodestroidSmall();
	}

	public virtual void MakeExplodestroidSmall()
	{
		// Unlike the field-size explosion in Update, this keeps the pooled object's existing
		// scale.
		GameObject poolObj = ObjectPool.current.GetPoolObj("Explodestroid");
		poolObj.transform.position = base.transform.position;
		poolObj.transform.rotation = Quaternion.identity;
		poolObj.SetActiveRecursively(true);
	}

	/// <summary>
	/// Handles a goal at the right wall. The collider's parent must carry a goalWobble, which is
	/// kicked to its full amount. Two goal floppers are spawned at the ball with the wall's
	/// rotation; only the first goes up, and both get power 6. The handler then sets the touchdown
	/// message and queues a score enhance for the next Update.
	/// </summary>
	public virtual void OnOverlapRightWall(Collider other)
	{
		asteroidHitSpikeBlackHole _asteroidHitSpikeBlackHole = this;
		goalWobble wobble = (goalWobble)other.transform.parent.GetComponent(typeof(goalWobble));
		wobble.amountTemp = wobble.amount;
		Transform firstFlopper = (Transform)UnityEngine.Object.Instantiate(this.goalFlopperObj, base.transform.position, Quaternion.identity);
		Transform secondFlopper = (Transform)UnityEngine.Object.Instantiate(this.goalFlopperObj, base.transform.position, Quaternion.identity);
		goalFlopperPower firstFlopperPower = (goalFlopperPower)firstFlopper.GetComponent(typeof(goalFlopperPower));
		goalFlopperPower secondFlopperPower = (goalFlopperPower)secondFlopper.GetComponent(typeof(goalFlopperPower));
		firstFlopper.transform.rotation = other.transform.rotation;
		secondFlopper.transform.rotation = other.transform.rotation;
		firstFlopperPower.goUp = true;
		firstFlopperPower.myPower = 6;
		secondFlopperPower.myPower = 6;
		displayScoreMessage.DisplayTouchdown = true;
		displayScoreMessage.DisplayDunk = false;
		displayScoreMessage.DisplayVideoball = false;
		displayScoreMessage.UpdateMe = true;
		this.canMakeScoreEnhance = true;
		mySmoothLook.rattle = 4;
		// The first goal contact for this ball runs the shrink and explosion effects, mirrors them
		// to clients when this is the server, records the goal for side 1, and copies P1Score into
		// the synced score. It then clears the zone flag on every active ball; later overlaps only
		// repeat the visuals and sound.
		if (!this.madeExplosion)
		{
			this.MakeBallShrink();
			if (Globals.UnetMultiplayer && base.isServer)
			{
				_asteroidHitSpikeBlackHole.CallRpc_MakeBallShrink();
			}
			this.MakeExplodestroidSmall();
			if (Globals.UnetMultiplayer && base.isServer)
			{
				_asteroidHitSpikeBlackHole.CallRpc_MakeExplodestroidSmall();
			}
			this.madeExplosion = true;
			gameStatTracker.Instance.BallHitsGoal(this, 1);
			this.Networkplayer1Score = displayScores.P1Score;
			asteroidHitSpikeBlackHole.SetAllNotMovedSinceGoal();
		}
		// The goal sound plays on every overlap, not only the first; the server also asks clients
		// to play it.
		AudioSource.PlayClipAtPoint(this.clip, new Vector3((float)0, (float)0, (float)0), SfxManager.GetSoundVolume());
		if (Globals.UnetMultiplayer && base.isServer)
		{
			_asteroidHitSpikeBlackHole.CallRpc_PlayClip();
		}
	}

	[ClientRpc]
	public virtual void Rpc_PlayClip()
	{
		AudioSource.PlayClipAtPoint(this.clip, new Vector3((float)0, (float)0, (float)0), SfxManager.GetSoundVolume());
	}

	/// <summary>
	/// Mirrors OnOverlapRightWall for the left wall, except that the goal is recorded for side 0
	/// and P2Score is copied into the second synced score.
	/// </summary>
	public virtual void OnOverlapLeftWall(Collider other)
	{
		asteroidHitSpikeBlackHole _asteroidHitSpikeBlackHole = this;
		goalWobble wobble = (goalWobble)other.transform.parent.GetComponent(typeof(goalWobble));
		wobble.amountTemp = wobble.amount;
		Transform firstFlopper = (Transform)UnityEngine.Object.Instantiate(this.goalFlopperObj, base.transform.position, Quaternion.identity);
		Transform secondFlopper = (Transform)UnityEngine.Object.Instantiate(this.goalFlopperObj, base.transform.position, Quaternion.identity);
		goalFlopperPower firstFlopperPower = (goalFlopperPower)firstFlopper.GetComponent(typeof(goalFlopperPower));
		goalFlopperPower secondFlopperPower = (goalFlopperPower)secondFlopper.GetComponent(typeof(goalFlopperPower));
		firstFlopper.transform.rotation = other.transform.rotation;
		secondFlopper.transform.rotation = other.transform.rotation;
		firstFlopperPower.goUp = true;
		firstFlopperPower.myPower = 6;
		secondFlopperPower.myPower = 6;
		displayScoreMessage.DisplayTouchdown = true;
		displayScoreMessage.DisplayDunk = false;
		displayScoreMessage.DisplayVideoball = false;
		displayScoreMessage.UpdateMe = true;
		this.canMakeScoreEnhance = true;
		mySmoothLook.rattle = 4;
		if (!this.madeExplosion)
		{
			this.MakeBallShrink();
			if (Globals.UnetMultiplayer && base.isServer)
			{
				_asteroidHitSpikeBlackHole.CallRpc_MakeBallShrink();
			}
			this.MakeExplodestroidSmall();
			if (Globals.UnetMultiplayer && base.isServer)
			{
				_asteroidHitSpikeBlackHole.CallRpc_MakeExplodestroidSmall();
			}
			this.madeExplosion = true;
			// Same once-per-ball guard as the right wall, so a ball that keeps touching the goal
			// trigger scores only once.
			gameStatTracker.Instance.BallHitsGoal(this, 0);
			this.Networkplayer2Score = displayScores.P2Score;
			asteroidHitSpikeBlackHole.SetAllNotMovedSinceGoal();
		}
		AudioSource.PlayClipAtPoint(this.clip, new Vector3((float)0, (float)0, (float)0), SfxManager.GetSoundVolume());
		if (Globals.UnetMultiplayer && base.isServer)
		{
			_asteroidHitSpikeBlackHole.CallRpc_PlayClip();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// These flags come from the legacy UnityEngine.Network API, not UNet. Goal handling is
		// skipped only when that API reports a client.
		bool isClient = UnityEngine.Network.isClient;
		bool isServer = UnityEngine.Network.isServer;
		
		if (other.gameObject.tag == "rightwall")
		{
			if (!isClient)
			{
				this.OnOverlapRightWall(other);
			}
			// The ball is marked for removal whether or not the goal handler ran, so the next
			// Update takes it out of play.
			this.destroyOnce = true;
		}
		else if (other.gameObject.tag == "leftwall")
		{
			if (!isClient)
			{
				this.OnOverlapLeftWall(other);
			}
			this.destroyOnce = true;
		}
	}

	public virtual void SetLastHitBy(int hitBy)
	{
		// The history shifts only when the hitter changes. For example, starting at -1, hits by
		// players 1, 1 and 2 give last = 2, twoAgo = 1 and threeAgo = -1, because the repeated 1
		// is ignored.
		if (this.lastHitByPlayer != hitBy)
		{
			this.threeHitsAgoPlayer = this.twoHitsAgoPlayer;
			this.twoHitsAgoPlayer = this.lastHitByPlayer;
			this.lastHitByPlayer = hitBy;
		}
	}

	public virtual void SetHitPoint(Vector3 hitPosition)
	{
		// Stores the latest contact point and counts the hit even when the same player hits again.
		this.hitPoint = hitPosition;
		this.timesHit++;
	}

	public virtual void SetBulletHitOrigin(Vector3 bulletHitOrigin)
	{
		this.bulletOrigin = bulletHitOrigin;
	}

	public virtual Vector3 GetBulletHitOrigin()
	{
		return this.bulletOrigin;
	}

	/// <summary>
	/// Walks every active ball and clears its zone-change flag. It runs after a goal so that play
	/// since that goal starts fresh.
	/// </summary>
	public static void SetAllNotMovedSinceGoal()
	{
		asteroidHitSpikeBlackHole _asteroidHitSpikeBlackHole;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(asteroidHitSpikeBlackHole.ballCollection);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			// The list only holds this type, so the coercion branch is not taken for its own
			// entries.
			if (!(current is asteroidHitSpikeBlackHole))
			{
				current = RuntimeServices.Coerce(current, typeof(asteroidHitSpikeBlackHole));
			}
			_asteroidHitSpikeBlackHole = (asteroidHitSpikeBlackHole)current;
			_asteroidHitSpikeBlackHole.changedZonesSinceScoring = false;
			UnityRuntimeServices.Update(enumerator, _asteroidHitSpikeBlackHole);
		}
	}

	/// <summary>
	/// When writing, it sends the body's position and velocity. When reading, it extrapolates where
	/// the ball will be by the next update and restarts interpolation from the current position.
	/// </summary>
	public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		Vector3 position = Vector3.zero;
		Vector3 velocity = Vector3.zero;
		if (stream.isWriting)
		{
			position = base.GetComponent<Rigidbody>().position;
			stream.Serialize(ref position);
			velocity = base.GetComponent<Rigidbody>().velocity;
			stream.Serialize(ref velocity);
		}
		else
		{
			stream.Serialize(ref position);
			stream.Serialize(ref velocity);
			this.syncTime = 0f;
			this.syncDelay = Time.time - this.lastSynchronizationTime;
			this.lastSynchronizationTime = Time.time;
			// The end point is the received position plus velocity times the gap between updates.
			// For example, position (0,0,0), velocity (2,0,0) and a 0.5 s gap give an end of
			// (1,0,0).
			this.syncEndPosition = position + velocity * this.syncDelay;
			this.syncStartPosition = base.GetComponent<Rigidbody>().position;
		}
	}

	/// <summary>
	/// Moves the body along the line from syncStartPosition to syncEndPosition; Vector3.Lerp clamps
	/// syncTime / syncDelay to 0..1, so the ball stops at the end point. While time is paused it
	/// snaps straight to the end point.
	/// </summary>
	public virtual void SyncedMovement()
	{
		this.syncTime += Time.deltaTime;
		if (Time.timeScale != (float)0)
		{
			base.GetComponent<Rigidbody>().position = Vector3.Lerp(this.syncStartPosition, this.syncEndPosition, this.syncTime / this.syncDelay);
		}
		if (Time.timeScale == (float)0)
		{
			base.GetComponent<Rigidbody>().position = this.syncEndPosition;
		}
	}

	[ClientRpc]
	public virtual void Rpc_UpdateScores(int score1, int score2)
	{
		// Overwrites the displayed scores on clients; the server sends this just before unspawning
		// a ball.
		displayScores.P1Score = score1;
		displayScores.P2Score = score2;
	}

	private void UNetVersion()
	{
	}

	public int Networkplayer1Score
	{
		get
		{
			return this.player1Score;
		}
		[param: In]
		set
		{
			// SetSyncVar stores the value and raises dirty bit 1 so that OnSerialize sends
			// player1Score on the next update.
			base.SetSyncVar<int>(value, ref this.player1Score, 1u);
		}
	}

	public int Networkplayer2Score
	{
		get
		{
			return this.player2Score;
		}
		[param: In]
		set
		{
			// Raises dirty bit 2 for player2Score.
			base.SetSyncVar<int>(value, ref this.player2Score, 2u);
		}
	}

	protected static void InvokeCmdCmd_ScoreEnhance(NetworkBehaviour obj, NetworkReader reader)
	{
		// Commands are executed only where a server is active; anywhere else the call is logged
		// and dropped.
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("Command Cmd_ScoreEnhance called on client.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Cmd_ScoreEnhance();
		}
	}

	protected static void InvokeRpcRpc_ScoreEnhance(NetworkBehaviour obj, NetworkReader reader)
	{
		// RPC handlers need an active client; otherwise they log and drop the message.
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_ScoreEnhance called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_ScoreEnhance();
		}
	}

	protected static void InvokeRpcRpc_MakeWallBonk(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_MakeWallBonk called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_MakeWallBonk();
		}
	}

	protected static void InvokeRpcRpc_MakeWobble(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_MakeWobble called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_MakeWobble((float)reader.ReadSingle());
		}
	}

	protected static void InvokeRpcRpc_MakeBallShrink(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_MakeBallShrink called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_MakeBallShrink();
		}
	}

	protected static void InvokeRpcRpc_MakeExplodestroidSmall(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_MakeExplodestroidSmall called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_MakeExplodestroidSmall();
		}
	}

	protected static void InvokeRpcRpc_PlayClip(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_PlayClip called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_PlayClip();
		}
	}

	protected static void InvokeRpcRpc_UpdateScores(NetworkBehaviour obj, NetworkReader reader)
	{
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("RPC Rpc_UpdateScores called on server.");
		}
		else
		{
			((asteroidHitSpikeBlackHole)obj).Rpc_UpdateScores((int)reader.ReadPackedUInt32(), (int)reader.ReadPackedUInt32());
		}
	}

	public void CallCmd_ScoreEnhance()
	{
		// With no active client, the command is logged and not sent.
		if (!UnityEngine.Networking.NetworkClient.active)
		{
			Debug.LogError("Command function Cmd_ScoreEnhance called on server.");
		}
		else if (base.isServer)
		{
			Cmd_ScoreEnhance();
		}
		else
		{
			// The message carries fixed header values, then the command key, then this object's
			// netId, and is sent on channel 0. The server resolves it through the key registered
			// in the static constructor.
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)5);
			networkWriter.WritePackedUInt32((uint)kCmdCmd_ScoreEnhance);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			SendCommandInternal(networkWriter, 0, "Cmd_ScoreEnhance");
		}
	}

	public void CallRpc_ScoreEnhance()
	{
		// Only an active server may send RPCs; the message layout matches the command's except for
		// the header value and key.
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_ScoreEnhance called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_ScoreEnhance);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			SendRPCInternal(networkWriter, 0, "Rpc_ScoreEnhance");
		}
	}

	public void CallRpc_MakeWallBonk()
	{
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_MakeWallBonk called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeWallBonk);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			SendRPCInternal(networkWriter, 0, "Rpc_MakeWallBonk");
		}
	}

	public void CallRpc_MakeWobble(float netWobbleAmount)
	{
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_MakeWobble called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeWobble);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			// The wobble amount follows the netId and must be read back with ReadSingle.
			networkWriter.Write(netWobbleAmount);
			SendRPCInternal(networkWriter, 0, "Rpc_MakeWobble");
		}
	}

	public void CallRpc_MakeBallShrink()
	{
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_MakeBallShrink called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeBallShrink);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			SendRPCInternal(networkWriter, 0, "Rpc_MakeBallShrink");
		}
	}

	public void CallRpc_MakeExplodestroidSmall()
	{
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_MakeExplodestroidSmall called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeExplodestroidSmall);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			SendRPCInternal(networkWriter, 0, "Rpc_MakeExplodestroidSmall");
		}
	}

	public void CallRpc_PlayClip()
	{
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_PlayClip called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayClip);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			SendRPCInternal(networkWriter, 0, "Rpc_PlayClip");
		}
	}

	public void CallRpc_UpdateScores(int score1, int score2)
	{
		if (!UnityEngine.Networking.NetworkServer.active)
		{
			Debug.LogError("RPC Function Rpc_UpdateScores called on client.");
		}
		else
		{
			NetworkWriter networkWriter = new NetworkWriter();
			networkWriter.Write((short)0);
			networkWriter.Write((short)2);
			networkWriter.WritePackedUInt32((uint)kRpcRpc_UpdateScores);
			networkWriter.Write(base.GetComponent<NetworkIdentity>().netId);
			// The scores are sent as packed unsigned values and cast back to int by the receiver.
			networkWriter.WritePackedUInt32((uint)score1);
			networkWriter.WritePackedUInt32((uint)score2);
			SendRPCInternal(networkWriter, 0, "Rpc_UpdateScores");
		}
	}

	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		// A full update writes both scores with no mask; OnDeserialize reads the same two values
		// when initialState is true.
		if (forceAll)
		{
			writer.WritePackedUInt32((uint)this.player1Score);
			writer.WritePackedUInt32((uint)this.player2Score);
			return true;
		}
		bool wroteDirtyBits = false;
		// A delta update writes the dirty mask once, before the first changed value, followed by
		// each changed score in bit order. For example, if both are dirty the mask is 3, then
		// player1Score, then player2Score.
		if ((base.syncVarDirtyBits & 1u) != 0u)
		{
			if (!wroteDirtyBits)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				wroteDirtyBits = true;
			}
			writer.WritePackedUInt32((uint)this.player1Score);
		}
		if ((base.syncVarDirtyBits & 2u) != 0u)
		{
			if (!wroteDirtyBits)
			{
				writer.WritePackedUInt32(base.syncVarDirtyBits);
				wroteDirtyBits = true;
			}
			writer.WritePackedUInt32((uint)this.player2Score);
		}
		// With nothing dirty, the mask is still written so that the reader always finds one. The
		// false return reports that no value changed.
		if (!wroteDirtyBits)
		{
			writer.WritePackedUInt32(base.syncVarDirtyBits);
		}
		return wroteDirtyBits;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
		if (initialState)
		{
			this.player1Score = (int)reader.ReadPackedUInt32();
			this.player2Score = (int)reader.ReadPackedUInt32();
			return;
		}
		// The mask selects which scores follow, in the same order OnSerialize wrote them; reading
		// out of order would misassign the values.
		int dirtyBits = (int)reader.ReadPackedUInt32();
		if ((dirtyBits & 1) != 0)
		{
			this.player1Score = (int)reader.ReadPackedUInt32();
		}
		if ((dirtyBits & 2) != 0)
		{
			this.player2Score = (int)reader.ReadPackedUInt32();
		}
	}
}
