/*
 * Each frame sets the material _Color to one of five fixed colours chosen at random, so the object
 * flickers.
 */
using System;
using UnityEngine;

[Serializable]
public class flashingParticle : MonoBehaviour
{
	private Vector4 colorPurple;

	private Vector4 colorTeal;

	private Vector4 colorPurple2;

	private Vector4 colorMaroon;

	private Vector4 colorWhite;

	public int randomColor;

	public flashingParticle()
	{
		colorPurple = new Vector4(0.9f, 0f, 1f, 1f);
		colorTeal = new Vector4(0f, 0.9f, 1f, 1f);
		colorPurple2 = new Vector4(1f, 0.9f, 0f, 1f);
		colorMaroon = new Vector4(1f, 0f, 0.4f, 1f);
		colorWhite = new Vector4(1f, 1f, 1f, 1f);
		// Replaced on the first Update.
		randomColor = 5;
	}

	public virtual void Update()
	{
		// The integer Range excludes its upper bound, so this gives 1 to 5, each equally likely,
		// matching the five checks below.
		randomColor = UnityEngine.Random.Range(1, 6);
		if (randomColor == 1)
		{
			Vector4 ourColor = colorPurple;
			// Using material gives this renderer its own material copy, so other objects sharing
			// the original are not recoloured.
			GetComponent<Renderer>().material.SetVector("_Color", ourColor);
		}
		if (randomColor == 2)
		{
			Vector4 ourColor2 = colorTeal;
			GetComponent<Renderer>().material.SetVector("_Color", ourColor2);
		}
		if (randomColor == 3)
		{
			Vector4 ourColor3 = colorPurple2;
			GetComponent<Renderer>().material.SetVector("_Color", ourColor3);
		}
		if (randomColor == 4)
		{
			Vector4 ourColor4 = colorMaroon;
			GetComponent<Renderer>().material.SetVector("_Color", ourColor4);
		}
		if (randomColor == 5)
		{
			Vector4 ourColor5 = colorWhite;
			GetComponent<Renderer>().material.SetVector("_Color", ourColor5);
		}
	}
}
