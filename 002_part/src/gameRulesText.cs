/*
 * Builds a localized one-line rules summary from the ball, score and time controls, rewriting the
 * TextMesh every frame. It also publishes the summary to Globals.CurrentRules, which
 * gameRulesCountdownText shows outside online play.
 */
using UnityEngine;

[System.Serializable]
public class gameRulesText : MonoBehaviour
{
	public valueSet ballValue;

	public valueSet scoreLimit;

	public valueSet timeLimit;
	
	private bool countingDown = true;
	
	private float countingDownCount = default(float);
	
	private Vector3 firstScale = default(Vector3);

	public virtual void Start()
	{
		gameRulesText _this = this;
		(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = _this.GetRulesText();
		firstScale = new Vector3(1,1,1);
	}

	public virtual void Update()
	{
		gameRulesText _this2 = this;
		string rules = _this2.GetRulesText();
		(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = rules;
		Globals.CurrentRules = rules;
	}
	
	private string GetRulesText()
	{
		string _str = null;
		// More than one ball shows the count with the plural word, exactly one shows the singular,
		// and zero or less shows infinity.
		if(ballValue.currentValue > 1)
			_str = ballValue.currentValue + " " + LocalizationManager.Instance().GetLocalizedWordForKey("balls");
		else if(ballValue.currentValue > 0)
			_str = "1 " + LocalizationManager.Instance().GetLocalizedWordForKey("balllower");
		else
		_str = "∞ " + LocalizationManager.Instance().GetLocalizedWordForKey("balls");
		
		if(scoreLimit.currentValue > 0)
			_str += (", " + LocalizationManager.Instance().GetLocalizedWordForKey("firstto") + " " + scoreLimit.currentValue);
		
		if(timeLimit.currentValue > 0)
			_str += (", " + timeLimit.currentValue + " " + LocalizationManager.Instance().GetLocalizedWordForKey("seconds"));
		
		// Either limit is added when it is above zero, and "endless" is added when both are zero;
		// for example 1 ball, score 5 and time 0 gives "1 <balllower>, <firstto> 5".
		if(scoreLimit.currentValue == 0 && timeLimit.currentValue == 0)
			_str += (", " + LocalizationManager.Instance().GetLocalizedWordForKey("endless"));
		
		// Building the string also rescales the text, to 80% when it is longer than 30 characters.
		if(_str.Length > 30)
			transform.localScale = firstScale * 0.8f;
		else
			transform.localScale = firstScale;
		
		return _str;
	}
	
	public virtual void Main()
	{
	}
}
