using UnityEngine;

/// <summary>
/// Arcade (challenge) captain or partner shown on level select; player -1 is an empty slot.
/// </summary>
[System.Serializable]
public class ArcadePlayerPreview : MonoBehaviour
{
	public TextMesh nameText;
	public int whichPlayer = -1;

	public virtual void SetPlayer(int player)
	{
		whichPlayer = player;
		bool shown = player >= 1 && player <= 6;
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		for (int i = 0; i < renderers.Length; i++)
			renderers[i].enabled = shown;
		if (!nameText) return;
		// Saved initials, else "player N", as playerMenusRenderCapt names a player.
		string initials = shown ? Globals.GetPlayerInitials(player) : string.Empty;
		if (shown && string.IsNullOrEmpty(initials))
			initials = LocalizationManager.Instance().GetLocalizedWordForKey("player") + " " + player;
		nameText.text = initials;
	}
}
