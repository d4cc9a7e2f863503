/*
 * Prints one fixed line to the console on Start and does nothing else.
 */
using UnityEngine;

[System.Serializable]
public class postGameVallario : MonoBehaviour
{
	
	public postGameVallario()
	{
		return;
	}
	
	public virtual void Start()
	{
		print("oh lol i shouldn\'t have deleted this (postGameVallario.js)");
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
