/*
 * Keeps a single on-screen log that persists across scene loads; any later copy destroys itself in
 * Awake. Text pushes each message into a stack of GUIText rows and also writes it to the Unity
 * console.
 */
using UnityEngine;

public class DebugText : MonoBehaviour {		
	public static DebugText Instance;
	public bool hidden;
	public int maxMessages = 10;
	GUIText[] guiText;
	int messageID;
	void Awake()
	{
		if( Instance )
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			if( hidden ) return;
				guiText = new GUIText[maxMessages];
			for( int i = 0; i < maxMessages; i++ )
			{
				GameObject g = new GameObject();
				g.transform.parent = transform;
				g.transform.position = new Vector3(.03f,.06f + i*.02f,0);
                guiText[i] = g.AddComponent<GUIText>();
                guiText[i].text = "[ ]";
			}
			
		}
	}
	
	public void Text(string newText)
	{
		if( hidden ) return;
		// Each row takes the text of the row below it, so the oldest line at index maxMessages-1
		// is dropped. The new numbered message then goes into row 0, the lowest on screen at
		// viewport y 0.06.
		for( int i = maxMessages-1; i > 0; i-- )
		{
			guiText[i].text = guiText[i-1].text;
		}
		guiText[0].text = "[" + ++messageID + "] " + newText;
		Debug.Log(newText);
        
	}
}
