using UnityEngine;

using System;

[Serializable]
public class localizationTextLoader : MonoBehaviour
{
    public float maxWidth = 0;
    public TextMesh textMesh;
    public string localizationKey;
	private float originalCharacterSize = 0;

    /// <summary>
    /// Reading characterSize on every enable means a size that was already shrunk becomes the new
    /// base. Each call shrinks from that base.
    /// </summary>
    public virtual void OnEnable()
    {
		originalCharacterSize = textMesh.characterSize;
        SetTextToCurrentLanguage();
    }
	
    public virtual void SetTextToCurrentLanguage()
	{
		if(originalCharacterSize == 0)
			originalCharacterSize = textMesh.characterSize;
		// Check the length of the current English string.  
		// If this is the first loading of the text, we'll set the max width here
		// so that when we call this function later on, we'll actually be shrinking the text if it's too long.
		Renderer _r_textRend = textMesh.GetComponent<Renderer>();
		// The width is measured once from the English text and is the most that any translation
		// may take.
		if(maxWidth <= 0)
		{
		    string _t_string = LocalizationManager.Instance().GetEnglishWordForKey(localizationKey);
		    textMesh.text = _t_string;
		    maxWidth = _r_textRend.bounds.size.x;
		}

		float _t_maxWidth = maxWidth;
        string _t_string2 = LocalizationManager.Instance().GetLocalizedWordForKey(localizationKey);
        textMesh.text = _t_string2;
        float _t_currentWidth = _r_textRend.bounds.size.x;
        // Scaling is proportional. If English is 4 units wide and the translation 5, the size
        // becomes 0.8. Shorter text is never enlarged.
        float _t_scale = Mathf.Min(1, _t_maxWidth / _t_currentWidth);
        textMesh.characterSize = _t_scale * originalCharacterSize;
    }

    public virtual void SetLocalizationKey(string newKey)
    {
        localizationKey = newKey;
        SetTextToCurrentLanguage();
    }
}
