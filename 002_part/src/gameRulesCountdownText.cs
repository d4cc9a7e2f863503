/*
 * Writes the current rules string onto the attached TextMesh once at start, rebuilding it through
 * RulesSetup in online play, and shrinks the text to 65% of firstScale when it is longer than 30
 * characters.
 */
using UnityEngine;

[System.Serializable]
public class gameRulesCountdownText : MonoBehaviour
{
	public Vector3 firstScale = default(Vector3);

	public virtual void Start()
	{
		if(!Globals.UnetMultiplayer)
			(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = Globals.CurrentRules;
		else
		{
			Globals.CurrentRules = RulesSetup.GetRulesText();
			(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = Globals.CurrentRules;
		}

		if((gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text.Length > 30)
			transform.localScale = firstScale * 0.65f;
		else
			transform.localScale = firstScale;
	}

	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
}
