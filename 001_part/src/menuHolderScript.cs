using UnityEngine;

/// <summary>
/// On each online menu screen and the lobby slot sub-menu: tells the cursor where to start.
/// </summary>
public class menuHolderScript : MonoBehaviour
{
	/// <summary>
	/// The screen's first active menu item, in hierarchy order; callers show the screen first.
	/// </summary>
	public GameObject GetInitObject()
	{
		return ((menuItem)GetComponentInChildren(typeof(menuItem))).gameObject;
	}
}
