/*
 * Keeps one static lookup, shared by every colorManager, from each color category to the
 * colorScript components registered under it. Awake gives each category an empty list. Scripts are
 * then added to or removed from the list keyed by their own ColorCategory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class colorManager : MonoBehaviour
{
	#region Variables
	public ColorCategories colorCategory = new ColorCategories();
	[NonSerialized]
	public static Dictionary<ColorCategories, List<colorScript>> colorScriptDirectory = new Dictionary<ColorCategories, List<colorScript> >();
	#endregion

	public virtual void Awake ()
	{
		// The directory is static, so the lists are only created by the first colorManager Awake;
		// a second manager or a scene reload keeps the existing lists.
		if (colorScriptDirectory.Count == 0) {
		colorScriptDirectory.Add (ColorCategories.PlayerOne, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.PlayerTwo, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.PlayerThree, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.PlayerFour, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.Background, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.Walls, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.P1OverFloor, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.P2OverFloor, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.Stripes, new List<colorScript>() );
		colorScriptDirectory.Add (ColorCategories.CameraBg, new List<colorScript>() );
		}
		
	}
	
	/// <summary>
	/// Awake must have filled the directory first, or the lookup throws KeyNotFoundException.
	/// Registering the same script twice adds it twice.
	/// </summary>
	public virtual void RegisterColorScript(colorScript script)
	{
		List<colorScript> holder = colorScriptDirectory[script.ColorCategory];

		holder.Add(script);


	}

	/// <summary>
	/// Looks up the list by the script's current ColorCategory. List.Remove drops only the first
	/// match and does nothing if the script is absent.
	/// </summary>
	public virtual void DeregisterColorScript(colorScript script)
	{
		List<colorScript> holder = colorScriptDirectory[script.ColorCategory];
		
		holder.Remove(script);
	}

	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	}
}
