/*
 * Holds localization keys for ticker text and a scroll speed that tickerVallario reads, and
 * returns the localized word for a key by index.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Array = System.Array;

[Serializable]
public class tickerStrings : UnityEngine.MonoBehaviour
{
	public string[] tickerMessages;

	public float speed;

	public tickerStrings()
	{
		this.speed = 5.0f;
	}

	public virtual int GetTickerMessageCount()
	{
		return this.tickerMessages.Length;
	}

	public virtual string GetTickerMessage(int index)
	{
		string result;
		// Out-of-range indexes, e.g. 3 with three keys, give an empty string.
		if (index >= 0 && index <= this.tickerMessages.Length - 1)
		{
			string localizedWordForKey = LocalizationManager.Instance().GetLocalizedWordForKey(this.tickerMessages[index]);
			result = localizedWordForKey;
		}
		else
		{
			result = string.Empty;
		}
		return result;
	}
}
