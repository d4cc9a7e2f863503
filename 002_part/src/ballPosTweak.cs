/*
 * Offsets networked physics objects for display on clients. The server publishes its Rigidbody
 * velocity in the synced netDir. Each client that is not the server shows the object shifted along
 * that velocity for one frame, then a coroutine restores the unshifted position. OnSerialize and
 * OnDeserialize carry netDir under dirty bit 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityEngine.Networking;
using UnityScript.Lang;

[Serializable]
public class ballPosTweak : NetworkBehaviour
{
	[SyncVar]
	public Vector3 netDir;

	public Rigidbody myRigid;

	public Vector3 originalPos;

	public float lagTestAmount;

	public ballPosTweak()
	{
		this.lagTestAmount = 1;
	}

	public virtual void Start()
	{
		this.myRigid = (Rigidbody)this.GetComponent(typeof(Rigidbody));
	}

	public virtual void LateUpdate()
	{
		// The position is recorded before any shift, so resetPos puts back the true position and
		// not the offset one.
		this.originalPos = this.transform.position;
		if (Globals.UnetMultiplayer == true && this.isServer == true)
		{
			this.NetworknetDir = this.myRigid.velocity;
		}
		if (Globals.UnetMultiplayer == true && this.isServer == false && this.netDir != Vector3.zero)
		{
			// magnitude * normalized equals netDir itself, so the offset is velocity times
			// lagTestAmount. For example, velocity (2, 0, 0) with lagTestAmount 1 moves x by 2
			// units.
			this.transform.position = this.transform.position + this.netDir.magnitude * this.netDir.normalized * this.lagTestAmount;
			this.StartCoroutine_Auto(this.resetPos());
		}
	}

	public virtual IEnumerator resetPos()
	{
		// Restoring only after one frame means the shifted position is the one rendered this
		// frame.
		yield return null;
		this.transform.position = this.originalPos;
	}

	private void UNetVersion()
	{
	}

	public Vector3 NetworknetDir
	{
		get
		{
			return this.netDir;
		}
		set
		{
			base.SetSyncVar<Vector3>(value, ref this.netDir, 1U);
		}
	}

	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		if (forceAll == true)
		{
			writer.Write(this.netDir);
			return true;
		}
		bool flag = false;
		// The dirty mask is written once, before the value. When bit 1 is clear only the mask goes
		// out and false reports that nothing changed.
		if (((int)this.syncVarDirtyBits & 1) != 0)
		{
			if (flag == false)
			{
				writer.WritePackedUInt32(this.syncVarDirtyBits);
				flag = true;
			}
			writer.Write(this.netDir);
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
			this.netDir = reader.ReadVector3();
			return;
		}
		// This reads the mask written by OnSerialize, and reads the vector only when bit 1 is set.
		int num = (int)reader.ReadPackedUInt32();
		if ((num & 1) != 0)
		{
			this.netDir = reader.ReadVector3();
		}
	}
}
