/*
 * Keeps win, loss, tie and side counts for a pair of players under a key built from both initials
 * in sorted order, saved as short-key JSON in VideoballPrefs. Each static Increment method loads
 * the pair, adds one to a single field and saves it at once. Unlike player stats nothing is
 * cached, so every read goes to prefs. GetBestFriend scans the known initials to find the partner
 * with the best record.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class savedTeamStats {
	public int wins;
	public int losses;
	public int ties;
	public int goals;
	public int longestTeamStreak;
	/// <summary>
	/// Games and wins counted by the side the pair played from.
	/// </summary>
	public int leftGames;
	public int rightGames;
	public int leftWins;
	public int rightWins;


  public virtual void FromJSON ( string json ) {
    // Null or empty input leaves every field at zero.
    if ( json == null || json == string.Empty ) { return; }

    // The streak is not in the JSON, so it is lost between loads.
    System.Collections.Generic.Dictionary<string, object> results = (MiniJSON.Json.Deserialize(json) as System.Collections.Generic.Dictionary<string, object>);

    wins = SafeGet(results, "w");
    losses = SafeGet(results, "l");
    ties = SafeGet(results, "t");
    goals = SafeGet(results, "g");
    leftGames = SafeGet(results, "lg");
    rightGames = SafeGet(results, "rg");
    leftWins = SafeGet(results, "lw");
    rightWins = SafeGet(results, "rw");
  }

  public virtual string ToJSON () {
    System.Collections.IDictionary temp = new System.Collections.Generic.Dictionary<string, object>();
    temp.Add("w", wins);
    temp.Add("l", losses);
    temp.Add("t", ties);
    temp.Add("g", goals);
    temp.Add("lg", leftGames);
    temp.Add("rg", rightGames);
    temp.Add("lw", leftWins);
    temp.Add("rw", rightWins);
    return MiniJSON.Json.Serialize(temp);
  }

  public virtual int SafeGet ( System.Collections.Generic.Dictionary<string, object> dict, string key ) {
    if ( !dict.ContainsKey(key) ) {
      return 0;
    }
    return System.Convert.ToInt32(dict[key]);
  }

  /// <summary>
  /// The key has no mode suffix, so pair stats are shared across all modes.
  /// </summary>
  public virtual void SaveTeamStats ( string name1, string name2 ) {
    string initialsKey = CreateTeamName(name1, name2);
    VideoballPrefs.SetString(initialsKey, ToJSON());
  }

  public static string CreateTeamName ( string name1, string name2 ) {
    string n1 = null;
    string n2 = null;
    // Sorting makes the key the same whatever the argument order; for example, ("ZK","AB") and
    // ("AB","ZK") both give "ABZK". name1 must not be null.
    if ( name1.CompareTo(name2) < 0 ) {
      n1 = name1;
      n2 = name2;
    }
    else {
      n1 = name2;
      n2 = name1;
    }
    return n1 + n2;
  }

  public static savedTeamStats GetTeamStats ( string name1, string name2 ) {
    string initialsKey = CreateTeamName(name1, name2);
    // FromJSON leaves zeros when the stored string is null or empty.
    string jsonString = VideoballPrefs.GetString(initialsKey);
    savedTeamStats teamStats = new savedTeamStats();
    teamStats.FromJSON( jsonString );
    return teamStats;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamLosses ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.losses = (teamStats.losses+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamWins ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.wins = (teamStats.wins+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamTies ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.ties = (teamStats.ties+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamLeftGames ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.leftGames = (teamStats.leftGames+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamRightGames ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.rightGames = (teamStats.rightGames+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamLeftWins ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.leftWins = (teamStats.leftWins+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  [Boo.Lang.DuckTyped()]
    public static object IncrementTeamRightWins ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStats = GetTeamStats( name1, name2 );
      teamStats.rightWins = (teamStats.rightWins+1);
      teamStats.SaveTeamStats( name1, name2 );
    }
    return null;
  }

  public virtual float TeamLeftWinPercent ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStat = GetTeamStats(name1, name2);
      if ( teamStat.leftGames == 0 ) {
        return 0f;
      }
      // For example, 3 left wins from 4 left games gives 75.
      float winPercent = (UnityScript.Lang.UnityBuiltins.parseFloat(teamStat.leftWins) / UnityScript.Lang.UnityBuiltins.parseFloat(teamStat.leftGames) * 100f);
      return winPercent;
    }
    return 0;
  }

  public virtual float TeamRightWinPercent ( string name1, string name2 ) {
    if ( savedPlayerStats.VerifyInitials(name1) && savedPlayerStats.VerifyInitials(name2) ) {
      savedTeamStats teamStat = GetTeamStats(name1, name2);
      if ( teamStat.rightGames == 0 ) {
        return 0f;
      }
      float winPercent = (UnityScript.Lang.UnityBuiltins.parseFloat(teamStat.rightWins) / UnityScript.Lang.UnityBuiltins.parseFloat(teamStat.rightGames) * 100f);
      return winPercent;
    }
    return 0;
  }

  /// <summary>
  /// Returns the partner with the most team wins. A tie on wins goes to the partner with more
  /// games, and an exact tie keeps the earlier entry because the tests are strict. If no pair has
  /// any wins, the winless partner with the most games is chosen. It returns an empty string when
  /// no pair has played. The name itself is checked as a partner if it is in the list.
  /// </summary>
  public static string GetBestFriend ( System.String name ) {
    int mostWins = 0;
    System.String longName = (System.String)(string.Empty);
    int numGames = 0;
    for ( int i = 0; i < initialsSelector.initialsList.length; i++ ) {
      System.String initial = (System.String)(initialsSelector.initialsList[i]);
      savedTeamStats team = savedTeamStats.GetTeamStats( name, initial );
      if ( team == null ) {
        Debug.Log("team " + name + "+" + initialsSelector.initialsList[i] + " not found");
        continue;
      }
      bool isBestFriend = (team.wins > mostWins);
      if ( isBestFriend ) {
        Debug.Log("new best friend is " + initialsSelector.initialsList[i]);
        mostWins = team.wins;
        longName = (System.String)(initial);
        numGames = ((team.wins+team.losses)+team.ties);
      }
      else if ( (team.wins == mostWins && ((team.wins+team.losses)+team.ties) > numGames) && ((team.wins+team.losses)+team.ties) > 0 ) {
        Debug.Log("new best friend is " + initialsSelector.initialsList[i] + " (tiebreaker)");
        longName = (System.String)(initial);
        numGames = ((team.wins+team.losses)+team.ties);
      }
    }
    return longName;
  }
}
