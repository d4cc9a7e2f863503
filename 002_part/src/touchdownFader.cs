using UnityEngine;

[System.Serializable]
public class touchdownFader : MonoBehaviour
{
	public alphaChanger alphaToChange1; //set up the alpha changer in the inspector
	public alphaChanger alphaToChange2; //set up the alpha changer in the inspector
	public alphaChanger alphaToChange3; //set up the alpha changer in the inspector
	public float myCounter;
	public float delayTime = 2;

	/// <summary>
	/// Uses unscaled time, so the fade starts even while the game is paused. Once it has passed
	/// delayTime, it sets fadeOut every frame.
	/// </summary>
	public virtual void Update ()
	{
		myCounter += Time.unscaledDeltaTime;
		
		if(myCounter > delayTime)
		{
			alphaToChange1.fadeOut = true;
			alphaToChange2.fadeOut = true;
			alphaToChange3.fadeOut = true;
		}
	}
}
