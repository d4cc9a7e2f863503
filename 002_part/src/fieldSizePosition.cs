/*
 * Holds Inspector flags marking which field piece this object is, such as a wall, spike, camera,
 * menu or score display; its Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class fieldSizePosition : MonoBehaviour
{
	public bool northWall;

	public bool southWall;

	public bool rightWall;

	public bool leftWall;

	public bool scoreWallGraphic;

	public bool isCamera;

	public bool isMenu;

	public bool spikeSouthRight;

	public bool spikeSouthLeft;

	public bool spikeNorthRight;

	public bool spikeNorthLeft;

	public bool scoreDisplay;

	public virtual void Update()
	{
	}
}
