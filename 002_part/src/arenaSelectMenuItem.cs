using UnityEngine;

[System.Serializable]
public class arenaSelectMenuItem : menuItem
{
	public arenaSelectMenu menu;
	public pregameOptions optionsWindow;
	
	public string arenaFileName;
	public string arenaName;

	public TextMesh label;

	/// <summary>
	/// Shows whatever name was set in the inspector until SetArenaName replaces it.
	/// </summary>
	public void Start()
	{
		label.text = arenaName;
	}

	public void confirmSelection()
	{
		Instantiate(optionsWindow);
	}
	
	public void SetArenaName(string newName)
	{
		this.arenaName = newName;
		label.text = newName;
	}
	
	//moving to new things
	public void ScrollUp(menuCursor cursor)
	{
	}
	
	public void ScrollDown(menuCursor cursor)
	{
	}
	
	
	public void SetThumbnailTexture(Texture2D newTexture)
	{
		// Using material creates a per-renderer copy, so each slot's thumbnail is independent.
		this.GetComponent<Renderer>().material.mainTexture = newTexture;
	}
	
	public override void OnCursorOver(menuCursor cursor) 
	{
		base.OnCursorOver(cursor);
		// Keeps the description ticker in step with the highlighted slot.
		menu.CursorMoved(this); //I don't know how else to get the arena select menu object to be notified of the change
	}
}
