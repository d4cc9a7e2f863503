using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// On the pooled shots (tags bullet2, bullet3, bullet5 from pools "Lvl1".."Lvl3"): who fired it, where
/// it was fired from, which balls it already hit, its shot stats, and its return to the pool when a
/// hit asks for it (killDelay), when it has slowed below SetVariables.BulletKillSpeed or outlived
/// lifeTime, or when a client is told to unspawn it (ReturnToPool).
/// </summary>
[System.Serializable]
public class bulletCollisions : NetworkBehaviour
{
	[SyncVar]
	public int firedByPlayer;
	public bool killDelay;
	public float killDelayTime;
	public bool ballSmacked;
	public float lifeTime = 3;
	private float age;
	private bool wasFast;
	private bool hitBall;
	private bool hitSomething;
	private Vector3 bulletOrigin;
	private List<GameObject> ballsHit = new List<GameObject>();

	public virtual void OnEnable()
	{
		// The firing script places the shot before activating it, so this is the muzzle position.
		bulletOrigin = transform.position;
		killDelay = false;
		killDelayTime = 0;
		ballSmacked = false;
		age = 0;
		wasFast = false;
		hitBall = false;
		hitSomething = false;
		ballsHit.Clear();
	}

	public virtual Vector3 GetBulletOrigin()
	{
		return bulletOrigin;
	}

	public virtual void AddBallHit(GameObject ball)
	{
		if (!ballsHit.Contains(ball)) ballsHit.Add(ball);
	}

	public virtual bool BallWasAlreadyHit(GameObject ball)
	{
		return ballsHit.Contains(ball);
	}

	public virtual void Update()
	{
		// A client waits for the server to unspawn its copy (ReturnToPool).
		if (Globals.UnetMultiplayer && isClient && !isServer) return;
		age += Time.deltaTime;
		if (killDelay)
		{
			killDelayTime -= Time.deltaTime;
			if (killDelayTime <= 0) Remove();
			return;
		}
		Rigidbody body = GetComponent<Rigidbody>();
		float shotSpeed = body != null ? body.velocity.magnitude : 0;
		if (shotSpeed > SetVariables.BulletKillSpeed) wasFast = true;
		if (age > lifeTime || (wasFast && shotSpeed < SetVariables.BulletKillSpeed))
		{
			if (!hitSomething && CountsStats()) gameStatTracker.Instance.ShotMissed(firedByPlayer);
			Remove();
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		if (!gameObject.activeInHierarchy) return;
		GameObject other = collision.gameObject;
		playerOneMove ship = (playerOneMove)other.GetComponent(typeof(playerOneMove));
		bool isBall = other.tag == "Asteroid";
		if (!isBall && ship == null) return;
		if (CountsStats())
		{
			if (!hitSomething) gameStatTracker.Instance.ShotHit(firedByPlayer);
			if (isBall && !hitBall) gameStatTracker.Instance.ShotOnBall(firedByPlayer);
			if (ship != null) gameStatTracker.Instance.BulletHitPlayer(firedByPlayer, ship.whichPlayer);
		}
		hitSomething = true;
		if (isBall) hitBall = true;
		// A shot that tackles a ship is spent.
		if (ship != null && !killDelay)
		{
			killDelay = true;
			killDelayTime = 0;
		}
	}

	private bool CountsStats()
	{
		return !Globals.TutorialMode && gameStatTracker.Instance != null && firedByPlayer >= 1 && firedByPlayer <= 6 && (!Globals.UnetMultiplayer || isServer);
	}

	private void Remove()
	{
		if (Globals.UnetMultiplayer && isServer) NetworkServer.UnSpawn(gameObject);
		ReturnToPool();
	}

	/// <summary>
	/// Back into its pool: bullet2 to "Lvl1", bullet3 to "Lvl2", bullet5 to "Lvl3". Also sent by the
	/// client unspawn handlers (VideoBallNetworkManager.UnSpawnLvl1Shot..3).
	/// </summary>
	public virtual void ReturnToPool()
	{
		killDelay = false;
		ballsHit.Clear();
		int level = gameObject.tag == "bullet5" ? 3 : gameObject.tag == "bullet3" ? 2 : 1;
		ObjectPool.current.DeactivatePoolObj(gameObject, "Lvl" + level);
	}

	public int NetworkfiredByPlayer
	{
		get
		{
			return this.firedByPlayer;
		}
		[param: In]
		set
		{
			base.SetSyncVar<int>(value, ref this.firedByPlayer, 1U);
		}
	}

	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		if (forceAll)
		{
			writer.WritePackedUInt32((uint)this.firedByPlayer);
			return true;
		}
		bool flag = false;
		if ((this.syncVarDirtyBits & 1U) != 0U)
		{
			writer.WritePackedUInt32(this.syncVarDirtyBits);
			flag = true;
			writer.WritePackedUInt32((uint)this.firedByPlayer);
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
			this.firedByPlayer = (int)reader.ReadPackedUInt32();
			return;
		}
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			this.firedByPlayer = (int)reader.ReadPackedUInt32();
		}
	}
}
