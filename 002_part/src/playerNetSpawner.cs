/*
 * A network behaviour with no synchronized state: OnSerialize writes nothing and returns false,
 * and OnDeserialize reads nothing.
 */
using System;
using UnityEngine.Networking;

[Serializable]
public class playerNetSpawner : NetworkBehaviour
{
	private void UNetVersion()
	{
	}
    
	public override bool OnSerialize(NetworkWriter writer, bool forceAll)
	{
		bool retval = default(bool);
		return retval;
	}

	public override void OnDeserialize(NetworkReader reader, bool initialState)
	{
	}

	public playerNetSpawner()
	{
	}
}
