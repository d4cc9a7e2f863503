/*
 * Connects game progress to local preferences and to the Steam user-stats API. Best clear times
 * for challenge levels are kept in VideoballPrefs under keys built as "ch" + level number +
 * "time". Each Unlock method sets one Steam achievement by its API name and then calls StoreStats
 * so the change is uploaded. CheckVideoballWorldTour reads per-stage match counters from
 * VideoballPrefs and unlocks the world tour achievement once every listed stage has been played.
 * The SetSteam methods only write stat values and never call StoreStats themselves, so those
 * values are uploaded by the next StoreStats call, such as the one inside any Unlock method.
 */
using UnityEngine;
using Steamworks;

public static class AchievementsHub
{
    /// <summary>
    /// Each of these three arrays has six slots, all starting at -1. They and bInOnlineGame are
    /// public mutable state that this class never touches after initialization, so other code reads
    /// and writes them directly.
    /// </summary>
    public static int[] PlayerRating = new int[] {-1,-1,-1,-1,-1,-1};
    public static int[] PlayerLosses = new int[] {-1,-1,-1,-1,-1,-1};
    public static int[] PlayerWins = new int[] {-1,-1,-1,-1,-1,-1};
    public static bool bInOnlineGame = false;

    public static void Init()
    {
	}

    /// <summary>
    /// Stores clearTime as the new record for levelCleared when no record exists or the new time is
    /// strictly lower, and returns whether it did. The -1 default marks "no record": any stored
    /// value below 0 counts as empty. Example: level 3 with a stored 42.5 and a clearTime of 40.0
    /// writes 40.0 under "ch3time" and returns true. A clearTime of 42.5 ties the record, so
    /// nothing is written and the method returns false.
    /// </summary>
    public static bool EnterTimeTrialLeaderboard( int levelCleared, float clearTime )
    {
        bool newBestTime = false;

        float currentBestTime =
            VideoballPrefs.GetFloat( "ch" + levelCleared + "time", -1 );
        if ( currentBestTime < 0 ||
            currentBestTime > clearTime )
        {
            VideoballPrefs.SetFloat( "ch" + levelCleared + "time", clearTime );
			
			Debug.Log("new best time!!");
			newBestTime = true;
        }

        return newBestTime;
    }

    /// <summary>
    /// Every Unlock method follows the same two steps. SetAchievement marks the achievement locally
    /// by its API name, and StoreStats then uploads it together with any stats set since the last
    /// upload.
    /// </summary>
    public static void UnlockVideoballBowl20XX()
    {
        SteamUserStats.SetAchievement("VIDEOBALLBOWL_20XX");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballMarathon()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_MARATHON");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballWorldTour()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_WORLD_TOUR");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballChallenger()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_CHALLENGER");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballNight()
    {
        SteamUserStats.SetAchievement("VIDEOBALLNIGHT");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballDay()
    {
        SteamUserStats.SetAchievement("VIDEOBALLDAY");
        SteamUserStats.StoreStats();
    }

    public static void UnlockWelcomeToVideoball()
    {
        SteamUserStats.SetAchievement("WELCOME_TO_VIDEOBALL");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballX100()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_X100");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoballX500()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_X500");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoball2K()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_2K");
        SteamUserStats.StoreStats();
    }

    public static void UnlockVideoball10K()
    {
        SteamUserStats.SetAchievement("VIDEOBALL_10K");
        SteamUserStats.StoreStats();
    }

    public static void UnlockSlamDunk()
    {
        SteamUserStats.SetAchievement("SLAM_DUNK");
        SteamUserStats.StoreStats();
    }

    public static void UnlockSlamDunker()
    {
        SteamUserStats.SetAchievement("SLAM_DUNKER");
        SteamUserStats.StoreStats();
    }

    public static void UnlockSlamDunkest()
    {
        SteamUserStats.SetAchievement("SLAM_DUNKEST");
        SteamUserStats.StoreStats();
    }

    public static void UnlockJammer()
    {
    }

    public static void UnlockDowntowner()
    {
    }

    public static void UnlockSlammer()
    {
        SteamUserStats.SetAchievement("SLAMMER");
        SteamUserStats.StoreStats();
    }

    public static void UnlockCounterattacker()
    {
        SteamUserStats.SetAchievement("COUNTERATTACKER");
        SteamUserStats.StoreStats();
    }

    public static void UnlockHomeRun()
    {
        SteamUserStats.SetAchievement("HOME_RUN");
        SteamUserStats.StoreStats();
    }

    public static void UnlockHomeRunner()
    {
        SteamUserStats.SetAchievement("HOME_RUNNER");
        SteamUserStats.StoreStats();
    }

    public static void UnlockGrandSlammer()
    {
        SteamUserStats.SetAchievement("GRAND_SLAMMER");
        SteamUserStats.StoreStats();
    }
    
    //check the world tour achievement, this is idempotent so call whenever
    public static void CheckVideoballWorldTour()
    {
        // Each key is a stage name followed by "Matches". With clearsRequired at 1, the check
        // passes only when all 35 listed stages have a count of at least one. The && chain stops
        // reading prefs at the first stage that falls short.
        int clearsRequired = 1;

        string statsToCheck = "Matches";

        if(VideoballPrefs.GetInt( "basic"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "pro"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "split"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "wedge"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "trench split"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "wedge split"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "cross basic"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "cross pro"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "cross split"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tunnel pro"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tunnel split"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tube basic"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tube pro"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "lanes"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "twister"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "basic big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "pro big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "split big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "wedge split big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "cross basic big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "cross pro big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tunnel pro big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tunnel split big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tube basic big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "tube pro big"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "lanes big"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "pincer pro big"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "pincer split big"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "pockets"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "pockets super"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "twister big"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "circuit"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "cluster"+statsToCheck ) >= clearsRequired &&
		   VideoballPrefs.GetInt( "advantage east"+statsToCheck ) >= clearsRequired &&
           VideoballPrefs.GetInt( "advantage west"+statsToCheck ) >= clearsRequired )
        {
		    // A stage that is not listed in the condition above is not needed for this unlock.
		    UnlockVideoballWorldTour();
		}
    }

    //Stats

    public static void SetSteamTouchdowns(int touchdowns)
    {
        // The caller passes the running total, not an increment; SetStat replaces the stat's value
        // with it.
        SteamUserStats.SetStat("STAT_POINTS", touchdowns);


        int iValue = -1;
        bool statFound = SteamUserStats.GetStat("STAT_POINTS", out iValue);
    }

    public static void SetSteamSlamdunks( int slamdunks )
    {
        SteamUserStats.SetStat("STAT_SLAMDUNKS", slamdunks );
    }

    public static void SetSteamHomeruns( int homeruns )
    {
        SteamUserStats.SetStat("STAT_HOMERUNS", homeruns );
    }

    public static void SetSteamSlams( int slams )
    {
        SteamUserStats.SetStat("STAT_SLAMS", slams );   
    }

    public static void SetSteamReversals( int reversals )
    {
        SteamUserStats.SetStat("STAT_REVERSALS", reversals );
    }
            
    public static void SetSteamGrandslams( int grandslams )
    {
        SteamUserStats.SetStat("STAT_GRANDSLAMS", grandslams);
    }

    public static void SetSteamTimeInGame(float timeInGame)
    {
        // STAT_TIME is set through the float overload of SetStat, unlike the int counters in the
        // other methods, so its Steam stat must be defined as a float for the write to take
        // effect.
        SteamUserStats.SetStat("STAT_TIME", timeInGame);
    }

    public static void SetSteamOnlineMatches( int onlineMatches )
    {
        SteamUserStats.SetStat("STAT_ONLINEMATCHES", onlineMatches);
    }

}
