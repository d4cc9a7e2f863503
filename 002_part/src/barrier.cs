/*
 * A destructible barrier block built by a player, with networked health and owner. Refresh runs on
 * enable and on client start. It refills health, colours the block by its owner's team half,
 * restores collider and nav obstacle, and registers it with MotherBrain and, after the first
 * spawn, with BarrierLimiter. Bullet hits subtract damage through the Networkhealth setter so
 * clients receive it. At zero health Update unregisters the block and plays the death effects. It
 * then animates the cube pieces apart for three seconds and returns the block to the object pool.
 * On the server, visual effects are mirrored to clients through ClientRpcs.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[Serializable]
public class barrier : NetworkBehaviour
{
	[SyncVar]
	public int madeByPlayer;

	[SyncVar]
	public float health;

	/// <summary>
	/// Maximum health, taken from the serialized health in Awake. It is the refill value in Refresh
	/// and the denominator of the piece-scale ratio in Update.
	/// </summary>
	private float healthHolder;

	public colorScript myColorScript;

	public NavMeshObstacle myNavMeshObstacle;

	private AudioClip barrierDie;

	private AudioClip barrierHit;

	public int bullet1Damage;

	public int bullet2Damage;

	public int bullet3Damage;

	public bool beingHeld;

	/// <summary>
	/// Visual pieces of the block. Element 4 is the centre piece in the death animation, so the
	/// array needs at least five entries.
	/// </summary>
	public Transform[] cubeGraphics;

	private GameObject hitObj;

	public wobbleGeneral wobbleScript;

	/// <summary>
	/// The firing player of the last bullet that hit. KillSelf sets -1, and only values above 0 are
	/// credited to the stat tracker.
	/// </summary>
	private int killingBlowDealtBy;

	private bool deathStart;

	private float deathStartCounter;

	private float tutCount;

	/// <summary>
	/// True until the first Refresh. That Refresh skips BarrierLimiter registration, and this flag
	/// also decides whether OnEnable refreshes on clients.
	/// </summary>
	private bool firstSpawn;

	/// <summary>
	/// Update does nothing until Refresh has run since the last enable.
	/// </summary>
	private bool didRefresh;

	public int barrierLimiterID;

	public BoxCollider myCollider;

	/// <summary>
	/// RPC identifiers. The static constructor sets them and ties each one to its Invoke handler,
	/// and the Call methods write them into outgoing messages.
	/// </summary>
	private static int kRpcRpc_EnableGraphics;

	private static int kRpcRpc_EnableCollider;

	private static int kRpcRpc_MakeBulletExplode;

	private static int kRpcRpc_DoWobble;

	public barrier()
	{
		this.health = 3;
		this.healthHolder = 3;
		this.bullet1Damage = 1;
		this.bullet2Damage = 2;
		this.bullet3Damage = 3;
		this.cubeGraphics = new Transform[9];
		this.firstSpawn = true;
	}

	public virtual void OnEnable()
	{
		this.didRefresh = false;
		// Once firstSpawn is cleared, clients that are not the server skip Refresh here and rely
		// on OnStartClient. Until then didRefresh stays false, so Update idles.
		if (Globals.UnetMultiplayer == true && this.isServer == false && this.firstSpawn == false)
		{
			return;
		}
		this.Refresh();
	}

	public override void OnStartClient()
	{
		this.Refresh();
	}

	public virtual void Refresh()
	{
		barrier t_barrier = this;
		// In multiplayer only the server begins with the collider and renderers on. Clients hide
		// them until Rpc_EnableGraphics and Rpc_EnableCollider switch them back on.
		if (Globals.UnetMultiplayer == true)
		{
			if (this.isServer == true)
			{
				this.myCollider.enabled = true;
				int num = 0;
				int i_length = this.cubeGraphics.Length;
				while (num < i_length)
				{
					((Renderer)this.cubeGraphics[num].GetComponent(typeof(Renderer))).enabled = true;
					num++;
				}
			}
			else
			{
				this.myCollider.enabled = false;
				int num2 = 0;
				int i_length2 = this.cubeGraphics.Length;
				while (num2 < i_length2)
				{
					((Renderer)this.cubeGraphics[num2].GetComponent(typeof(Renderer))).enabled = false;
					num2++;
				}
			}
		}
		MotherBrain.AddBarrier(this.gameObject);
		// Refilling through the SyncVar setter marks health dirty, so clients receive the reset
		// value.
		this.Networkhealth = this.healthHolder;
		this.beingHeld = false;
		this.deathStart = false;
		this.deathStartCounter = 0;
		this.RefreshColor();
		this.GetComponent<Collider>().isTrigger = false;
		this.myNavMeshObstacle.enabled = true;
		// An instance's first Refresh only clears firstSpawn. Later Refreshes, after reactivation
		// and outside tutorial mode, register with BarrierLimiter.
		if (!this.firstSpawn && !Globals.TutorialMode)
		{
			t_barrier.RegisterToBarrierLimiter();
		}
		else
		{
			this.firstSpawn = false;
		}
		this.didRefresh = true;
	}

	private void RegisterToBarrierLimiter()
	{
		// The flag is true when the builder's slot is in the lower half. With 4 players, slot 1
		// gives 1 < 2, true. madeByPlayer is 1-based here, so it must be at least 1. RefreshColor
		// uses the same test.
		BarrierLimiter.RegisterBarrier(this, (Globals.WhichPlayerSlot[this.madeByPlayer - 1] < Globals.numberOfPlayers / 2));
	}

	public virtual void RefreshColor()
	{
		this.myColorScript.PlayerOne = false;
		this.myColorScript.PlayerTwo = false;
		this.myColorScript.PlayerThree = false;
		this.myColorScript.PlayerFour = false;
		// An owner of 0 or out of range leaves all four flags false. Otherwise lower-half slots
		// get PlayerOne and the rest PlayerTwo, so only two colours appear. The flags are then
		// copied to every piece.
		if (this.madeByPlayer > 0 && this.madeByPlayer <= Globals.WhichPlayerSlot.Length)
		{
			if (Globals.WhichPlayerSlot[this.madeByPlayer - 1] < Globals.numberOfPlayers / 2)
			{
				this.myColorScript.PlayerOne = true;
			}
			else
			{
				this.myColorScript.PlayerTwo = true;
			}
		}
		int num = 0;
		int i_length = this.cubeGraphics.Length;
		while (num < i_length)
		{
			((colorScript)this.cubeGraphics[num].GetComponent(typeof(colorScript))).PlayerOne = this.myColorScript.PlayerOne;
			((colorScript)this.cubeGraphics[num].GetComponent(typeof(colorScript))).PlayerTwo = this.myColorScript.PlayerTwo;
			((colorScript)this.cubeGraphics[num].GetComponent(typeof(colorScript))).PlayerThree = this.myColorScript.PlayerThree;
			((colorScript)this.cubeGraphics[num].GetComponent(typeof(colorScript))).PlayerFour = this.myColorScript.PlayerFour;
			num++;
		}
	}

	public virtual void OnDisable()
	{
		// The block leaves MotherBrain on every disable, and on the server it is also unspawned
		// from clients.
		MotherBrain.RemoveBarrier(this.gameObject);
		if (Globals.UnetMultiplayer == true && this.isServer == true)
		{
			NetworkServer.UnSpawn(this.gameObject);
		}
	}

	public virtual void Awake()
	{
		// Awake runs before OnEnable, so healthHolder holds the serialized starting health before
		// the first Refresh refills from it.
		this.healthHolder = this.health;
		this.barrierDie = SfxManager.Instance().barrierDie;
		this.barrierHit = SfxManager.Instance().barrierHit;
	}

	public virtual void Deactivate()
	{
		this.tutCount = 0;
		this.GetComponent<Rigidbody>().velocity = Vector3.zero;
		this.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		ObjectPool.current.DeactivatePoolObj(this.gameObject, "Barrier");
	}

	public virtual void KillSelf()
	{
		// -1 gives no player credit. Zero health starts the death sequence on the next Update.
		this.killingBlowDealtBy = -1;
		this.Networkhealth = 0;
	}

	[ClientRpc]
	public virtual void Rpc_EnableGraphics()
	{
		int num = 0;
		int i_length = this.cubeGraphics.Length;
		while (num < i_length)
		{
			((Renderer)this.cubeGraphics[num].GetComponent(typeof(Renderer))).enabled = true;
			num++;
		}
	}

	[ClientRpc]
	public virtual void Rpc_EnableCollider()
	{
		this.myCollider.enabled = true;
	}

	public virtual void Update()
	{
		if (!this.didRefresh)
		{
			return;
		}
		// In tutorial mode a block lives about three seconds before its health is zeroed. It is
		// also deactivated while the tutorial changes screens.
		if (Globals.TutorialMode)
		{
			this.tutCount += 1 * Time.deltaTime;
			if (this.tutCount > 3)
			{
				this.Networkhealth = 0;
				this.tutCount = 0;
			}
			if (((tutorialControl)GameObject.Find("textToEdit").GetComponent(typeof(tutorialControl))).changingScreens)
			{
				this.Deactivate();
			}
		}
		// Pieces shrink with damage: size = 0.33 * (health / max) + 0.08, capped at 0.33. For
		// example, 2 of 3 health gives about 0.30, while full health gives 0.41, which the cap
		// cuts to 0.33.
		float num = 0.08f;
		int num2 = 0;
		int i_length = this.cubeGraphics.Length;
		while (num2 < i_length)
		{
			if (!this.deathStart)
			{
				this.cubeGraphics[num2].localScale = new Vector3(0.33f * (this.health / this.healthHolder) + num, 0.33f * (this.health / this.healthHolder) + num, 0.33f * (this.health / this.healthHolder) + num);
				if (this.cubeGraphics[num2].localScale.x > 0.33f)
				{
					this.cubeGraphics[num2].localScale = new Vector3(0.33f, 0.33f, 0.33f);
				}
			}
			num2++;
		}
		if (Globals.RestartKillStuff)
		{
			this.Deactivate();
		}
		// deathStart limits this block to once per death, covering unregistering, sound, explosion
		// and kill credit.
		if (this.health <= 0 && !this.deathStart)
		{
			MotherBrain.RemoveBarrier(this.gameObject);
			BarrierLimiter.RemoveBarrier(this);
			this.deathStart = true;
			mySmoothLook.rattle = 2;
			AudioSource.PlayClipAtPoint(this.barrierDie, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
			this.MakeBulletExplode();
			if (Globals.UnetMultiplayer == true && this.isServer == true)
			{
				this.CallRpc_MakeBulletExplode();
			}
			if (!Globals.TutorialMode)
			{
				if (this.killingBlowDealtBy > 0)
				{
					gameStatTracker.Instance.BulletDestroyedBarrier(this.killingBlowDealtBy);
				}
			}
			else
			{
				print("stat tracker not working");
			}
			// The collider becomes a trigger, so objects pass through during the death animation,
			// and the nav obstacle is dropped.
			this.GetComponent<Collider>().isTrigger = true;
			int num3 = 0;
			int i_length2 = this.cubeGraphics.Length;
			while (num3 < i_length2)
			{
				if (num3 != 4)
				{
					// Outer pieces face the centre piece and take a fixed size before they fly
					// outward.
					this.cubeGraphics[num3].LookAt(this.cubeGraphics[4].transform.position);
					this.cubeGraphics[num3].localScale = new Vector3(0.3f, 0.3f, 0.3f);
				}
				num3++;
			}
			this.myNavMeshObstacle.enabled = false;
		}
		if (this.deathStart)
		{
			// The whole block grows by 10 per second and spins 96 degrees per second. The centre
			// piece swells toward 0.38 for the first 0.3 s and then shrinks away. After 3 s the
			// block is pooled.
			this.deathStartCounter += 1 * Time.deltaTime;
			this.transform.localScale = this.transform.localScale + new Vector3(10, 10, 10) * Time.deltaTime;
			this.transform.Rotate(Vector3.up * 96 * Time.deltaTime);
			if (this.deathStartCounter <= 0.3f)
			{
				this.cubeGraphics[4].transform.localScale = Vector3.Lerp(this.cubeGraphics[4].transform.localScale, new Vector3(0.38f, 0.38f, 0.38f), 6.5f * Time.deltaTime);
			}
			if (this.deathStartCounter > 0.3f)
			{
				this.cubeGraphics[4].transform.localScale = Vector3.Lerp(this.cubeGraphics[4].transform.localScale, Vector3.zero, 3.7f * Time.deltaTime);
			}
			int num4 = 0;
			int i_length3 = this.cubeGraphics.Length;
			while (num4 < i_length3)
			{
				if (num4 != 4)
				{
					this.cubeGraphics[num4].localScale = Vector3.Lerp(this.cubeGraphics[num4].localScale, Vector3.zero, 5.7f * Time.deltaTime);
					// This points from the centre to the piece, so each outer piece moves away
					// from the centre at 1.5 times its offset per second.
					Vector3 vector = -(this.cubeGraphics[4].transform.position - this.cubeGraphics[num4].transform.position);
					this.cubeGraphics[num4].transform.position = this.cubeGraphics[num4].transform.position + vector * 1.5f * Time.deltaTime;
				}
				num4++;
			}
			if (this.deathStartCounter > 3)
			{
				this.Deactivate();
			}
		}
	}

	[ClientRpc]
	public virtual void Rpc_MakeBulletExplode()
	{
		this.MakeBulletExplode();
	}

	public virtual void MakeBulletExplode()
	{
		// If the pool returns null, no effect is shown. This runs locally, and on the server it
		// also runs on clients through the RPC.
		GameObject poolObj = ObjectPool.current.GetPoolObj("BulletExplode");
		if (poolObj != null)
		{
			poolObj.transform.position = this.transform.position;
			poolObj.transform.rotation = Quaternion.identity;
			poolObj.SetActiveRecursively(true);
		}
	}

	[ClientRpc]
	public virtual void Rpc_DoWobble(float wobbleAmount)
	{
		this.wobbleScript.amountTemp = wobbleAmount;
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		barrier t_barrier = this;
		// Bullets and asteroids make the block wobble, and on the server the wobble is sent to
		// clients. Each bullet tag costs its own damage: bullet2 costs bullet1Damage, bullet3
		// costs bullet2Damage, bullet5 costs bullet3Damage. The bullet's shooter is recorded for
		// kill credit and the bullet is destroyed. These tags need a bulletCollisions component.
		if (collision.gameObject.tag == "bullet2" || collision.gameObject.tag == "bullet3" || collision.gameObject.tag == "bullet5" || collision.gameObject.tag == "Asteroid")
		{
			this.wobbleScript.amountTemp = 0.3f;
			if (Globals.UnetMultiplayer == true && this.isServer == true)
			{
				t_barrier.CallRpc_DoWobble(0.3f);
			}
		}
		if (collision.gameObject.tag == "bullet2")
		{
			mySmoothLook.rattle = 1;
			// Example: a block at 3 health hit by bullet2 drops to 2, and three such hits reach 0
			// and start the death sequence.
			this.Networkhealth = this.health - this.bullet1Damage;
			AudioSource.PlayClipAtPoint(this.barrierHit, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
			this.killingBlowDealtBy = ((bulletCollisions)collision.gameObject.GetComponent(typeof(bulletCollisions))).firedByPlayer;
			UnityEngine.Object.Destroy(collision.gameObject);
		}
		if (collision.gameObject.tag == "bullet3")
		{
			mySmoothLook.rattle = 1;
			this.Networkhealth = this.health - this.bullet2Damage;
			AudioSource.PlayClipAtPoint(this.barrierHit, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
			this.killingBlowDealtBy = ((bulletCollisions)collision.gameObject.GetComponent(typeof(bulletCollisions))).firedByPlayer;
			UnityEngine.Object.Destroy(collision.gameObject);
		}
		if (collision.gameObject.tag == "bullet5")
		{
			mySmoothLook.rattle = 1;
			this.Networkhealth = this.health - this.bullet3Damage;
			AudioSource.PlayClipAtPoint(this.barrierHit, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
			this.killingBlowDealtBy = ((bulletCollisions)collision.gameObject.GetComponent(typeof(bulletCollisions))).firedByPlayer;
			this.hitObj = collision.gameObject;
			UnityEngine.Object.Destroy(collision.gameObject);
		}
	}

	private void UNetVersion()
	{
	}

	public int NetworkmadeByPlayer
	{
		get
		{
			return this.madeByPlayer;
		}
		set
		{
			base.SetSyncVar<int>(value, ref this.madeByPlayer, 1U);
		}
	}

	/// <summary>
	/// The setter marks dirty bit 2, while madeByPlayer uses bit 1, so OnSerialize sends only the
	/// changed field.
	/// </summary>
	public float Networkhealth
	{
		get
		{
			return this.health;
		}
		set
		{
			base.SetSyncVar<float>(value, ref this.health, 2U);
		}
	}

	/// <summary>
	/// These handlers run on the receiving client. The DoWobble handler reads its float in the same
	/// order CallRpc_DoWobble wrote it.
	/// </summary>
	protected static void InvokeRpcRpc_EnableGraphics(NetworkBehaviour obj, NetworkReader reader)
	{
		if (NetworkClient.active == false)
		{
			Debug.LogError("RPC Rpc_EnableGraphics called on server.");
			return;
		}
		((barrier)obj).Rpc_EnableGraphics();
	}

	protected static void InvokeRpcRpc_EnableCollider(NetworkBehaviour obj, NetworkReader reader)
	{
		if (NetworkClient.active == false)
		{
			Debug.LogError("RPC Rpc_EnableCollider called on server.");
			return;
		}
		((barrier)obj).Rpc_EnableCollider();
	}

	protected static void InvokeRpcRpc_MakeBulletExplode(NetworkBehaviour obj, NetworkReader reader)
	{
		if (NetworkClient.active == false)
		{
			Debug.LogError("RPC Rpc_MakeBulletExplode called on server.");
			return;
		}
		((barrier)obj).Rpc_MakeBulletExplode();
	}

	protected static void InvokeRpcRpc_DoWobble(NetworkBehaviour obj, NetworkReader reader)
	{
		if (NetworkClient.active == false)
		{
			Debug.LogError("RPC Rpc_DoWobble called on server.");
			return;
		}
		((barrier)obj).Rpc_DoWobble(reader.ReadSingle());
	}

	/// <summary>
	/// These methods work only on the server. Each builds a header, then the RPC id and the
	/// object's net id, plus any arguments, and sends it on channel 0.
	/// </summary>
	public void CallRpc_EnableGraphics()
	{
		if (NetworkServer.active == false)
		{
			Debug.LogError("RPC Function Rpc_EnableGraphics called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)barrier.kRpcRpc_EnableGraphics);
		networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
		this.SendRPCInternal(networkWriter, 0, "Rpc_EnableGraphics");
	}

	public void CallRpc_EnableCollider()
	{
		if (NetworkServer.active == false)
		{
			Debug.LogError("RPC Function Rpc_EnableCollider called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)barrier.kRpcRpc_EnableCollider);
		networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
		this.SendRPCInternal(networkWriter, 0, "Rpc_EnableCollider");
	}

	public void CallRpc_MakeBulletExplode()
	{
		if (NetworkServer.active == false)
		{
			Debug.LogError("RPC Function Rpc_MakeBulletExplode called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)barrier.kRpcRpc_MakeBulletExplode);
		networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
		this.SendRPCInternal(networkWriter, 0, "Rpc_MakeBulletExplode");
	}

	public void CallRpc_DoWobble(float wobbleAmount)
	{
		if (NetworkServer.active == false)
		{
			Debug.LogError("RPC Function Rpc_DoWobble called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)barrier.kRpcRpc_DoWobble);
		networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
		networkWriter.Write(wobbleAmount);
		this.SendRPCInternal(networkWriter, 0, "Rpc_DoWobble");
	}

	/// <summary>
	/// Each RPC id is registered with its Invoke handler here, so incoming messages reach the
	/// matching method. The ids must match those written in the Call methods.
	/// </summary>
	static barrier()
	{
		barrier.kRpcRpc_EnableGraphics = 390507008;
		NetworkBehaviour.RegisterRpcDelegate(typeof(barrier), barrier.kRpcRpc_EnableGraphics, new NetworkBehaviour.CmdDelegate(barrier.InvokeRpcRpc_EnableGraphics));
		barrier.kRpcRpc_EnableCollider = -342059159;
		NetworkBehaviour.RegisterRpcDelegate(typeof(barrier), barrier.kRpcRpc_EnableCollider, new NetworkBehaviour.CmdDelegate(barrier.InvokeRpcRpc_EnableCollider));
		barrier.kRpcRpc_MakeBulletExplode = -709988321;
		NetworkBehaviour.RegisterRpcDelegate(typeof(barrier), barrier.kRpcRpc_MakeBulletExplode, new NetworkBehaviour.CmdDelegate(barrier.InvokeRpcRpc_MakeBulletExplode));
		barrier.kRpcRpc_DoWobble = 1013661518;
		NetworkBehaviour.RegisterRpcDelegate(typeof(barrier), barrier.kRpcRpc_DoWobble, new NetworkBehaviour.CmdDelegate(barrier.InvokeRpcRpc_DoWobble));
		NetworkCRC.RegisterBehaviour("barrier", 0);
	}

	/// <summary>
	/// A full snapshot writes both fields with no mask. A delta writes the mask once and then the
	/// dirty fields in bit order, and returns whether anything was written.
	/// </summary>
	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		if (forceAll == true)
		{
			writer.WritePackedUInt32((uint)this.madeByPlayer);
			writer.Write(this.health);
			return true;
		}
		bool flag = false;
		if (((int)this.syncVarDirtyBits & 1) != 0)
		{
			if (flag == false)
			{
				writer.WritePackedUInt32(this.syncVarDirtyBits);
				flag = true;
			}
			writer.WritePackedUInt32((uint)this.madeByPlayer);
		}
		if (((int)this.syncVarDirtyBits & 2) != 0)
		{
			if (flag == false)
			{
				writer.WritePackedUInt32(this.syncVarDirtyBits);
				flag = true;
			}
			writer.Write(this.health);
		}
		if (flag == false)
		{
			writer.WritePackedUInt32(this.syncVarDirtyBits);
		}
		return flag;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
		if (initialState == true)
		{
			this.madeByPlayer = (int)reader.ReadPackedUInt32();
			this.health = reader.ReadSingle();
			return;
		}
		// This reads the mask from OnSerialize, then the fields in the same order: madeByPlayer,
		// then health.
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			this.madeByPlayer = (int)reader.ReadPackedUInt32();
		}
		if ((num & 2) != 0)
		{
			this.health = reader.ReadSingle();
		}
	}
}
