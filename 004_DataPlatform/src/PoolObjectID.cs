/*
 * Holds a number that ObjectPool attaches to each pooled object when useObjIDs is set.
 */
using UnityEngine;

public class PoolObjectID : MonoBehaviour
{
	/// <summary>
	/// CreatePool numbers a pool of 10 from 10 down to 1, while ExpandPool gives every added object
	/// -1.
	/// </summary>
	public int ID;
}
