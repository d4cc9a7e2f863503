/*
 * Refreshes four score cubes as a group when updateMe is raised, and turns on the rotate script.
 * After 2.5 unscaled seconds it stops rotating, spawns explodeObj at its position, resets to
 * identity rotation and sets mySmoothLook.rattle to 1.1. At game end or ship select, rotation is
 * forced off and reset every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class displayScoresCubeParent : MonoBehaviour
{
	public displayScoresCube scriptSide1;

	public displayScoresCube scriptSide2;

	public displayScoresCube scriptFront1;

	public displayScoresCube scriptFront2;

	public rotate myRotateScript;

	public bool rotationOn;

	public float rotationOnCount;

	public Transform explodeObj;

	public bool updateMe;

	public virtual void Update()
	{
		if (rotationOn)
		{
			rotationOnCount += 1 * Time.unscaledDeltaTime;
			if (!(rotationOnCount <= 2.5f))
			{
				rotationOn = false;
				myRotateScript.enabled = false;
				rotationOnCount = 0f;
				UnityEngine.Object.Instantiate(explodeObj, transform.position, Quaternion.identity);
				transform.rotation = Quaternion.EulerAngles(0f, 0f, 0f);
				mySmoothLook.rattle = 1.1f;
			}
		}
		if (Globals.GameEnd || Globals.ShipSelect)
		{
			myRotateScript.enabled = false;
			transform.rotation = Quaternion.EulerAngles(0f, 0f, 0f);
		}
		if (updateMe)
		{
			updateMe = false;
			scriptSide1.updateMe = true;
			scriptSide2.updateMe = true;
			scriptFront1.updateMe = true;
			scriptFront2.updateMe = true;
			myRotateScript.enabled = true;
			rotationOn = true;
		}
	}
}
