/*
 * Writes one team's score, read from the displayScores statics, into this object's TextMesh.
 * whichTeam picks team 1 or 2, and whichSide picks the value: side 1 shows the score, side 2 shows
 * the score minus one. It refreshes at Start and whenever updateMe is raised; the latter also
 * copies the wobble script's amount into amountTemp.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class displayScoresCube : MonoBehaviour
{
	public int whichSide;

	public int whichTeam;

	public wobbleGeneral wobbleScript;

	public bool updateMe;

	private int P1Score;

	private int P2Score;

	private string nothing;

	public TextMesh tm;

	public displayScoresCube()
	{
		whichSide = 1;
		whichTeam = 1;
		nothing = string.Empty;
	}

	public virtual void Start()
	{
		P1Score = displayScores.P1Score;
		P2Score = displayScores.P2Score;
		tm = (TextMesh)GetComponent(typeof(TextMesh));
		SetScoreDisplay();
	}

	public virtual void Update()
	{
		if (updateMe)
		{
			updateMe = false;
			wobbleScript.amountTemp = wobbleScript.amount;
			SetScoreDisplay();
		}
	}

	public virtual void SetScoreDisplay()
	{
		P1Score = displayScores.P1Score;
		P2Score = displayScores.P2Score;
		if (whichTeam == 1)
		{
			if (whichSide == 1)
			{
				tm.text = RuntimeServices.op_Addition(nothing, P1Score);
			}
			if (whichSide == 2)
			{
				// For example, a score of 3 shows 2 here, and a score of 0 shows -1.
				tm.text = RuntimeServices.op_Addition(nothing, P1Score - 1);
			}
		}
		if (whichTeam == 2)
		{
			if (whichSide == 1)
			{
				tm.text = RuntimeServices.op_Addition(nothing, P2Score);
			}
			if (whichSide == 2)
			{
				tm.text = RuntimeServices.op_Addition(nothing, P2Score - 1);
			}
		}
	}
}
