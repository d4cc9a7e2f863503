/*
 * Holds both teams' scores in statics written elsewhere. Each frame it recomputes the difference.
 * When a score differs from the last one seen, it flags the matching score cube and checks the
 * limit; reaching a positive ScoreLimit calls timerScript.Instance.SetToEnd.
 */
using System;
using UnityEngine;

[Serializable]
public class displayScores : MonoBehaviour
{
	[NonSerialized]
	public static int P1Score;

	[NonSerialized]
	public static int P2Score;

	[NonSerialized]
	public static float PDiffScore;

	[NonSerialized]
	public static int ScoreLimit;

	public displayScoresCube cubeScore1;

	public displayScoresCube cubeScore2;

	public int lastP1Score;

	public int lastP2Score;

	public string stringTemplate;

	static displayScores()
	{
	}

	public virtual void Start()
	{
		stringTemplate = "    {0}                                                         {1}";
		SetScoreDisplay();
	}

	public virtual void Update()
	{
		// For example, scores 3 and 5 give -2.
		PDiffScore = P1Score - P2Score;
		if (P1Score != lastP1Score || P2Score != lastP2Score)
		{
			SetScoreDisplay();
		}
	}

	public virtual void SetScoreDisplay()
	{
		if (cubeScore1 != null && cubeScore2 != null)
		{
			if (P1Score != lastP1Score)
			{
				cubeScore1.updateMe = true;
			}
			if (P2Score != lastP2Score)
			{
				cubeScore2.updateMe = true;
			}
		}
		lastP1Score = P1Score;
		lastP2Score = P2Score;
		CheckForScoreLimit();
	}

	public virtual void CheckForScoreLimit()
	{
		if (ScoreLimit > 0 && (P1Score >= ScoreLimit || P2Score >= ScoreLimit))
		{
			timerScript.Instance.SetToEnd();
		}
	}

	public virtual void ResetScores()
	{
		P1Score = 0;
		P2Score = 0;
	}
}
