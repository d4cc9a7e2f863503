/// <summary>
/// Holds the matchmaking options for an online session and turns them into localized display text.
/// The size, score and ball enums are used as indexes into parallel string and int tables, whose
/// last entry, for AnyOption, is the key "onlineAny" or the number 0. The copy constructor lets a
/// caller change one field without touching the source object. NumPlayers gives 2 for one-vs-one, 4
/// for two-vs-two and 6 for every other size. The rules text takes its ball count from
/// Globals.OnlineBallHolder, not NumBallsSetting, and drops the score when the table holds 0, so 3
/// balls with SS_FirstToTen reads "3 &lt;balls&gt;, &lt;firstto&gt; 10".
/// </summary>
public class SearchSessionProperties
{
	public enum TeamSize
	{
		TS_Unassigned = -1,
		TS_OneVsOne,
		TS_TwoVsTwo,
		TS_ThreeVsThree,
		TS_AnyOption,
		
		TS_Count,
		TS_Initial = 0,
	};
	
	public enum ScoreSetting
	{
		SS_FirstToFive,
		SS_FirstToTen,
		SS_FirstToFifteen,
		SS_AnyOption,
		
		SS_Count,
		SS_Initial = 0,
	};
	
	public enum BallsSetting
	{
		BS_OneBall,
		BS_TwoBall,
		BS_ThreeBall,
		BS_FourBall,
		BS_FiveBall,
		BS_AnyOption,
		
		BS_Count,
		BS_Initial = 0,
	};

	public enum SessionGameState
	{
		SGT_SoloSession,
		SGT_TeamSessionForming,
		SGT_TeamSessionSearching,
		SGT_TeamSessionHosting,
		SGT_TeamSession,

		SGT_Count,
		SGT_Default = SGT_SoloSession,
	};
	
	public static string[] TeamOptionsStrings = {
		 "1On1",
		 "2On2",
		 "3On3",
		 "onlineAny"
	};

	public static string[] ScoreOptionsStrings = {
		"5",
		"10",
		"15",
		"onlineAny"
	};
	
	public static string[] BallOptionsStrings = {
		"1",
		"2",
		"3",
		"4",
		"5",
		"onlineAny"
	};

	public static int[] ScoreOptionsInts =
	{
		5,
		10,
		15,
		0
	};

	public static int[] BallOptionsInts =
	{
		1,
		2,
		3,
		4,
		5,
		0
	};
	
	public SearchSessionProperties()
	{
		TeamSizeSetting = TeamSize.TS_OneVsOne;
		ScoringSetting = ScoreSetting.SS_FirstToFive;
		NumBallsSetting = BallsSetting.BS_ThreeBall;
		SessionGameStateSetting = SessionGameState.SGT_SoloSession;
		TeamMode = false;
		RankedMode = false;
		PrivateMatch = false;
	}
	
	public SearchSessionProperties(TeamSize size, ScoreSetting scoring, BallsSetting balls, SessionGameState sessionState, bool isTeamMode, bool isRankedMode, bool isPrivateMatch)
	{
		TeamSizeSetting = size;
		ScoringSetting = scoring;
		NumBallsSetting = balls;
		SessionGameStateSetting = sessionState;
		TeamMode = isTeamMode;
		RankedMode = isRankedMode;
		PrivateMatch = isPrivateMatch;
	}

	public SearchSessionProperties(SearchSessionProperties copyProperties)
	{
		TeamSizeSetting = copyProperties.TeamSizeSetting;
		ScoringSetting = copyProperties.ScoringSetting;
		NumBallsSetting = copyProperties.NumBallsSetting;
		SessionGameStateSetting = copyProperties.SessionGameStateSetting;
		TeamMode = copyProperties.TeamMode;
		RankedMode = copyProperties.RankedMode;
		PrivateMatch = copyProperties.PrivateMatch;
	}
	
	public static string GetLocalizedTeamOptionString(TeamSize teamSize)
	{
		return LocalizationTable.GetLocalizedWordForKey("onlineTeamSize") + " " + LocalizationTable.GetLocalizedWordForKey(TeamOptionsStrings[(int)teamSize]);
	}
	
	public static string GetLocalizedScoreOptionString(ScoreSetting scoreSetting)
	{
		if (scoreSetting == ScoreSetting.SS_AnyOption)
		{
			return LocalizationTable.GetLocalizedWordForKey("scorelimit") + " " + LocalizationTable.GetLocalizedWordForKey(ScoreOptionsStrings[(int)scoreSetting]);
		}
		else
		{
			return LocalizationTable.GetLocalizedWordForKey("scorelimit") + " " + ScoreOptionsStrings[(int)scoreSetting];
		}
	}

	public static string GetLocalizedBallOptionString(BallsSetting ballSetting)
	{
		if (ballSetting == BallsSetting.BS_AnyOption)
		{
			return LocalizationTable.GetLocalizedWordForKey("maxballs") + " " + LocalizationTable.GetLocalizedWordForKey(BallOptionsStrings[(int)ballSetting]);
		}
		else
		{
			return LocalizationTable.GetLocalizedWordForKey("maxballs") + " " + BallOptionsInts[(int)ballSetting];
		}
	}
    public static string[] RankedModeStrings =
    {
        "onlineRanked",
        "onlineExhibition",
        "onlinePrivate"
    };

    public static string GetLocalizedRankedModeString(int rankedModeIndex)
    {
        return LocalizationTable.GetLocalizedWordForKey(RankedModeStrings[rankedModeIndex]);
    }

	public TeamSize TeamSizeSetting
	{
		get;
		set;
	}
	
	public ScoreSetting ScoringSetting
	{
		get;
		set;
	}
	
	public BallsSetting NumBallsSetting
	{
		get;
		set;
	}
	
	public SessionGameState SessionGameStateSetting
	{
		get;
		set;
	}

	public bool TeamMode
	{
		get;
		set;
	}

    public bool RankedMode
    {
        get;
        set;
    }

    public bool PrivateMatch
    {
        get;
        set;
    }

	public int NumPlayers
	{
		get
		{
			switch(TeamSizeSetting)
			{
			case TeamSize.TS_OneVsOne:
				return 2;
			case TeamSize.TS_TwoVsTwo:
				return 4;
			default:
				return 6;
			}
		}
	}
	
	public string GetRulesTextFromSearchProperties()
	{

		string theString;
		
		int numBalls = Globals.OnlineBallHolder;
		
		if(numBalls > 1)//---------------------------MULTIPLE BALLS CASE---------------------------
		{
			theString = "" + numBalls + " " + LocalizationTable.GetLocalizedWordForKey("balls");
		}
		else if(numBalls > 0)//---------------------------ONE BALL CASE-------------------------
		{
			theString = "1 " + LocalizationTable.GetLocalizedWordForKey("balllower");
		}
		else//-------------------------------INFINITE BALLS CASE-------------------
		{
			theString = "∞ " + LocalizationTable.GetLocalizedWordForKey("balls");
		}
		
		if(ScoreOptionsInts[(int)ScoringSetting] > 0)//------------------------------------SCORING CASE------------------------
		{
			theString += ", " + LocalizationTable.GetLocalizedWordForKey("firstto") + " " + ScoreOptionsInts[(int)ScoringSetting];
		}
		
		return theString;
	}
}
