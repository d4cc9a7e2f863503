using UnityEngine;

[System.Serializable]
public class MenuItemSubMenuJS : MonoBehaviour {

public void Start () {

}

public void Update () {
	
}

// cursor is a reference to the cursor object.  But the main thing to note is that this is just a typed Remember
//- 'sendmessage' and any other function reference with the cursor can be called on this object as such; 'cursor.sendmessage'
public void OpenSubMenu(menuCursor cursor){
	// Passes the cursor's target item to whatever receiver on this object handles
	// OpenSubMenuFromJavaScript.
	gameObject.SendMessage("OpenSubMenuFromJavaScript", cursor.targetItem.gameObject);
}
}
