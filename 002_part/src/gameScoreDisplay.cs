/*
 * Writes a score to the TextMesh once at start: P1 if scoreLeft is set, P2 if scoreRight is set.
 * If both are set, P2 wins because it is written last; if neither is, the text is left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class gameScoreDisplay : MonoBehaviour
{
	public bool scoreLeft = true;

	public bool scoreRight = default(bool);
	
	public colorScript myColorScript;

	public virtual void Start()
	{
		TextMesh _txt = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
		if(scoreLeft) _txt.text = displayScores.P1Score.ToString();
		if(scoreRight) 
		{
			_txt.text = displayScores.P2Score.ToString();
		}
	}
	
	public virtual void Main()
	{
	}
}
