/*
 * Moves a menu cursor into this confirmation menu and remembers the item it left, so goBack can
 * return it there and destroy the menu.
 */
using System;
using UnityEngine;

[System.Serializable]
public class gameSettingsConfirmationMenu : MonoBehaviour
{
	public menuItem startingMenuItem;
	public menuItem underlyingSelectedMenuItem;
		
	public virtual void goBack ( menuCursor cursor ){
		cursor.SetTarget( underlyingSelectedMenuItem );
		Destroy (gameObject);
	}
	public virtual void setCursor( menuCursor cursor ){
		underlyingSelectedMenuItem = cursor.targetItem;
		cursor.SetTarget( startingMenuItem );
	}	
}
