/*
 * Keeps lifetime gameplay counters split by match mode, loads them from a JSON string stored under
 * the "alltimestats" preference key, and writes them back only when Save is called. One lazily
 * created instance is shared through Instance, and ClearStats discards it so that the next
 * Instance call rebuilds it from the stored string. Each Inc method asks GetMode for the current
 * mode and bumps that one slot. Some Inc methods also push the total over all modes to
 * AchievementsHub and then run the matching Check method, which compares that total against fixed
 * thresholds. ConvertToStringPairList turns one mode's counters into label and value rows for
 * display.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class allTimeStats : object
{
    /// <summary>
    /// Shared object handed out by Instance; it stays null until first use and is set back to null
    /// by ClearStats.
    /// </summary>
    [System.NonSerialized]
    private static allTimeStats instance;

    /// <summary>
    /// Every counter array below is indexed by mode, 0 to 3 as returned by GetMode, and the
    /// constructor sizes each one to suffixes.Length.
    /// </summary>
    public System.Int32[] gamesPlayed;

    /// <summary>
    /// Built up from the gameTime values passed to IncTimePlayed; it is a float array, unlike most
    /// of the counters.
    /// </summary>
    public System.Single[] timeSpentInGame;

    public System.Int32[] goals;

    public System.Int32[] slamDunks;

    public System.Int32[] jams;

    public System.Int32[] homeruns;

    public System.Int32[] grandSlams;

    public System.Int32[] downtowns;

    public System.Int32[] ownGoals;

    public System.Int32[] tackles;

    public System.Int32[] levelOnes;

    public System.Int32[] levelTwos;

    public System.Int32[] levelThrees;

    public System.Int32[] shotsOnBall;

    public System.Int32[] barriersMade;

    public System.Int32[] barriersDestroyed;

    public System.Int32[] gamesWonLeft;

    public System.Int32[] gamesWonRight;

    /// <summary>
    /// Sum of absolute score differences, so a loss by 3 and a win by 3 both add 3; the display
    /// divides it by gamesPlayed.
    /// </summary>
    public System.Int32[] scoreDifferenceAccumulation;

    public System.Int32[] reversals;

    public System.Int32[] slams;

    /// <summary>
    /// Holds the per-mode maximum of the values given to SubmitLongestTime, not a sum.
    /// </summary>
    public System.Single[] longestGame;

    /// <summary>
    /// Mode names in index order, each also used as the end of every storage key: "gp" with index 0
    /// becomes "gp1v1". Reordering or inserting entries changes which stored values load into which
    /// mode.
    /// </summary>
    public System.String[] suffixes;

    /// <summary>
    /// Private, so instances come only from Instance. Every array is allocated before storage is
    /// read, so a missing or empty stored string leaves all counters at zero.
    /// </summary>
    private allTimeStats()
    {
        // GetMode returns 3 for networked play, which matches the fourth entry here, so the order
        // must stay in step with GetMode.
        this.suffixes = new System.String[]
                        {
                            "1v1",
                            "2v2",
                            "3v3",
                            "OL"
                        };
        System.Int32 num = this.suffixes.Length;
        this.gamesPlayed = new int[num];
        this.timeSpentInGame = new float[num];
        this.goals = new int[num];
        this.slamDunks = new int[num];
        this.jams = new int[num];
        this.homeruns = new int[num];
        this.grandSlams = new int[num];
        this.downtowns = new int[num];
        this.ownGoals = new int[num];
        this.tackles = new int[num];
        this.levelOnes = new int[num];
        this.levelTwos = new int[num];
        this.levelThrees = new int[num];
        this.shotsOnBall = new int[num];
        this.barriersMade = new int[num];
        this.barriersDestroyed = new int[num];
        this.gamesWonLeft = new int[num];
        this.gamesWonRight = new int[num];
        this.scoreDifferenceAccumulation = new int[num];
        this.reversals = new int[num];
        this.slams = new int[num];
        this.longestGame = new float[num];
        // The empty default means nothing has been saved yet; the parsing block is then skipped
        // and the zeroed arrays stand.
        System.String text = VideoballPrefs.GetString("alltimestats", string.Empty);
        if (text != string.Empty)
        {
            // Expects a JSON object whose keys are the same prefix and suffix strings that Save
            // writes.
            Dictionary<string, object> dictionary = MiniJSON.Json.Deserialize(text) as Dictionary<string, object>;
            for (int i = 0; i < this.suffixes.Length; i++)
            {
                // Checking for each key before reading it means that a stored string lacking any
                // single key loads 0 for that counter, instead of the Dictionary indexer throwing
                // KeyNotFoundException.
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("gp", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    // UnboxInt32 converts whatever numeric object the JSON parser produced for
                    // this value into an int.
                    this.gamesPlayed[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("gp", this.suffixes[i])]);
                }
                else
                {
                    this.gamesPlayed[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("time", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    // Time values go through UnboxSingle rather than UnboxInt32, so a stored
                    // fractional value keeps its fraction.
                    this.timeSpentInGame[i] = RuntimeServices.UnboxSingle(dictionary[RuntimeServices.op_Addition("time", this.suffixes[i])]);
                }
                else
                {
                    this.timeSpentInGame[i] = 0f;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("goals", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.goals[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("goals", this.suffixes[i])]);
                }
                else
                {
                    this.goals[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("sd", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.slamDunks[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("sd", this.suffixes[i])]);
                }
                else
                {
                    this.slamDunks[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("j", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.jams[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("j", this.suffixes[i])]);
                }
                else
                {
                    this.jams[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("hr", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.homeruns[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("hr", this.suffixes[i])]);
                }
                else
                {
                    this.homeruns[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("gs", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.grandSlams[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("gs", this.suffixes[i])]);
                }
                else
                {
                    this.grandSlams[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("dt", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.downtowns[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("dt", this.suffixes[i])]);
                }
                else
                {
                    this.downtowns[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("og", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.ownGoals[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("og", this.suffixes[i])]);
                }
                else
                {
                    this.ownGoals[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("tackles", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.tackles[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("tackles", this.suffixes[i])]);
                }
                else
                {
                    this.tackles[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("l1", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.levelOnes[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("l1", this.suffixes[i])]);
                }
                else
                {
                    this.levelOnes[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("l2", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.levelTwos[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("l2", this.suffixes[i])]);
                }
                else
                {
                    this.levelTwos[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("l3", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.levelThrees[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("l3", this.suffixes[i])]);
                }
                else
                {
                    this.levelThrees[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("sb", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.shotsOnBall[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("sb", this.suffixes[i])]);
                }
                else
                {
                    this.shotsOnBall[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("bm", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.barriersMade[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("bm", this.suffixes[i])]);
                }
                else
                {
                    this.barriersMade[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("bd", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.barriersDestroyed[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("bd", this.suffixes[i])]);
                }
                else
                {
                    this.barriersDestroyed[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("gwl", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.gamesWonLeft[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("gwl", this.suffixes[i])]);
                }
                else
                {
                    this.gamesWonLeft[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("gwr", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.gamesWonRight[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("gwr", this.suffixes[i])]);
                }
                else
                {
                    this.gamesWonRight[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("sda", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.scoreDifferenceAccumulation[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("sda", this.suffixes[i])]);
                }
                else
                {
                    this.scoreDifferenceAccumulation[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("r", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.reversals[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("r", this.suffixes[i])]);
                }
                else
                {
                    this.reversals[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("s", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    this.slams[i] = RuntimeServices.UnboxInt32(dictionary[RuntimeServices.op_Addition("s", this.suffixes[i])]);
                }
                else
                {
                    this.slams[i] = 0;
                }
                if (RuntimeServices.op_Member(RuntimeServices.op_Addition("lg", this.suffixes[i]), (System.Collections.IDictionary)dictionary))
                {
                    // Longest game is also read as a float, matching the float written by Save.
                    this.longestGame[i] = RuntimeServices.UnboxSingle(dictionary[RuntimeServices.op_Addition("lg", this.suffixes[i])]);
                }
                else
                {
                    this.longestGame[i] = 0f;
                }
            }
        }
        return;
    }

    /// <summary>
    /// Creates the shared instance on the first call, which is when stored stats are read; later
    /// calls return the same object until ClearStats runs.
    /// </summary>
    public static allTimeStats Instance()
    {
        if (RuntimeServices.EqualityOperator(instance, null))
        {
            instance = new allTimeStats();
        }
        return instance;
    }

    /// <summary>
    /// Serializes every counter under the same keys the constructor reads and stores the resulting
    /// JSON string. None of the Inc methods call this, so their changes stay in memory until Save
    /// runs.
    /// </summary>
    public virtual void Save()
    {
        Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
        // Keys are a prefix plus a suffix, for example "sd" + "2v2" gives "sd2v2". Dictionary.Add
        // throws on a duplicate key, so a new prefix must not form an existing key with any
        // suffix.
        for (var i = 0; i < suffixes.Length; i++)
        {
            dictionary.Add(RuntimeServices.op_Addition("gp", this.suffixes[i]), this.gamesPlayed[i]);
            dictionary.Add(RuntimeServices.op_Addition("time", this.suffixes[i]), this.timeSpentInGame[i]);
            dictionary.Add(RuntimeServices.op_Addition("goals", this.suffixes[i]), this.goals[i]);
            dictionary.Add(RuntimeServices.op_Addition("sd", this.suffixes[i]), this.slamDunks[i]);
            dictionary.Add(RuntimeServices.op_Addition("j", this.suffixes[i]), this.jams[i]);
            dictionary.Add(RuntimeServices.op_Addition("hr", this.suffixes[i]), this.homeruns[i]);
            dictionary.Add(RuntimeServices.op_Addition("gs", this.suffixes[i]), this.grandSlams[i]);
            dictionary.Add(RuntimeServices.op_Addition("dt", this.suffixes[i]), this.downtowns[i]);
            dictionary.Add(RuntimeServices.op_Addition("og", this.suffixes[i]), this.ownGoals[i]);
            dictionary.Add(RuntimeServices.op_Addition("tackles", this.suffixes[i]), this.tackles[i]);
            dictionary.Add(RuntimeServices.op_Addition("l1", this.suffixes[i]), this.levelOnes[i]);
            dictionary.Add(RuntimeServices.op_Addition("l2", this.suffixes[i]), this.levelTwos[i]);
            dictionary.Add(RuntimeServices.op_Addition("l3", this.suffixes[i]), this.levelThrees[i]);
            dictionary.Add(RuntimeServices.op_Addition("sb", this.suffixes[i]), this.shotsOnBall[i]);
            dictionary.Add(RuntimeServices.op_Addition("bm", this.suffixes[i]), this.barriersMade[i]);
            dictionary.Add(RuntimeServices.op_Addition("bd", this.suffixes[i]), this.barriersDestroyed[i]);
            dictionary.Add(RuntimeServices.op_Addition("gwl", this.suffixes[i]), this.gamesWonLeft[i]);
            dictionary.Add(RuntimeServices.op_Addition("gwr", this.suffixes[i]), this.gamesWonRight[i]);
            dictionary.Add(RuntimeServices.op_Addition("sda", this.suffixes[i]), this.scoreDifferenceAccumulation[i]);
            dictionary.Add(RuntimeServices.op_Addition("r", this.suffixes[i]), this.reversals[i]);
            dictionary.Add(RuntimeServices.op_Addition("s", this.suffixes[i]), this.slams[i]);
            dictionary.Add(RuntimeServices.op_Addition("lg", this.suffixes[i]), this.longestGame[i]);
        }
        // The full set replaces whatever was stored under this key before.
        VideoballPrefs.SetString("alltimestats", MiniJSON.Json.Serialize(dictionary));
        return;
    }

    /// <summary>
    /// Drops the in-memory object without saving it. The next Instance call reloads from storage,
    /// so any increments made since the last Save are lost.
    /// </summary>
    public static void ClearStats()
    {
        instance = null;
        return;
    }

    /// <summary>
    /// Like every Inc method here, this only logs when gameStatTracker.trackingDisabled is set;
    /// otherwise it adds to the slot of the mode that is current at the time of the call.
    /// </summary>
    public virtual void IncGamesPlayed()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.gamesPlayed[mode] = this.gamesPlayed[mode] + 1;
        }
        return;
    }

    /// <summary>
    /// Adds gameTime to the current mode, then reports the sum over all modes to AchievementsHub
    /// before checking the time thresholds, so the reported figure already includes this call's
    /// time.
    /// </summary>
    public virtual void IncTimePlayed(float gameTime)
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.timeSpentInGame[mode] = this.timeSpentInGame[mode] + gameTime;
            AchievementsHub.SetSteamTimeInGame(floatArrayTotal(timeSpentInGame));
            this.CheckTimePlayedUnlocks();
        }
        return;
    }

    /// <summary>
    /// Reports the goal total over all modes, not the per-mode count, to AchievementsHub, then
    /// checks the goal thresholds against that same total.
    /// </summary>
    public virtual void IncGoalsScored()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.goals[mode] = this.goals[mode] + 1;
            AchievementsHub.SetSteamTouchdowns(intArrayTotal(this.goals));
            this.CheckGoalsUnlocks();
        }
        return;
    }

    public virtual void IncSlamDunks()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.slamDunks[mode] = this.slamDunks[mode] + 1;
            AchievementsHub.SetSteamSlamdunks(intArrayTotal(this.slamDunks));
            this.CheckSlamDunkUnlocks();
        }
        return;
    }

    /// <summary>
    /// Only counts: no total is reported and no unlock is checked. IncDowntowns, IncOwnGoals,
    /// IncTackles and the level, shot, barrier and win counters below follow the same pattern.
    /// </summary>
    public virtual void IncJams()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.jams[mode] = this.jams[mode] + 1;
        }
        return;
    }

    /// <summary>
    /// Follows the IncGoalsScored pattern: report the total over all modes, then run the matching
    /// threshold check.
    /// </summary>
    public virtual void IncHomeruns()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.homeruns[mode] = this.homeruns[mode] + 1;
            AchievementsHub.SetSteamHomeruns(intArrayTotal(this.homeruns));
            this.CheckHomeRunUnlocks();
        }
        return;
    }

    public virtual void IncGrandSlams()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.grandSlams[mode] = this.grandSlams[mode] + 1;
            AchievementsHub.SetSteamGrandslams(intArrayTotal(this.grandSlams));
            this.CheckGrandSlamUnlocks();
        }
        return;
    }

    public virtual void IncDowntowns()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.downtowns[mode] = this.downtowns[mode] + 1;
        }
        return;
    }

    public virtual void IncOwnGoals()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.ownGoals[mode] = this.ownGoals[mode] + 1;
        }
        return;
    }

    public virtual void IncTackles()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.tackles[mode] = this.tackles[mode] + 1;
        }
        return;
    }

    public virtual void IncLevelOnes()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.levelOnes[mode] = this.levelOnes[mode] + 1;
        }
        return;
    }

    public virtual void IncLevelTwos()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.levelTwos[mode] = this.levelTwos[mode] + 1;
        }
        return;
    }

    public virtual void IncLevelThrees()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.levelThrees[mode] = this.levelThrees[mode] + 1;
        }
        return;
    }

    public virtual void IncShotsOnBall()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.shotsOnBall[mode] = this.shotsOnBall[mode] + 1;
        }
        return;
    }

    public virtual void IncBarriersMade()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.barriersMade[mode] = this.barriersMade[mode] + 1;
        }
        return;
    }

    public virtual void IncBarriersDestroyed()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.barriersDestroyed[mode] = this.barriersDestroyed[mode] + 1;
        }
        return;
    }

    public virtual void IncGamesWonLeft()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.gamesWonLeft[mode] = this.gamesWonLeft[mode] + 1;
        }
        return;
    }

    public virtual void IncGamesWonRight()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.gamesWonRight[mode] = this.gamesWonRight[mode] + 1;
        }
        return;
    }

    /// <summary>
    /// Adds the absolute value, so a scoreDif of -4 or 4 both add 4 and the stored sum never
    /// decreases.
    /// </summary>
    public virtual void IncScoreDifference(int scoreDif)
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.scoreDifferenceAccumulation[mode] = this.scoreDifferenceAccumulation[mode] + Mathf.Abs(scoreDif);
        }
        return;
    }

    /// <summary>
    /// Reversals and slams, further down, also push their totals over all modes and then check
    /// their single thresholds.
    /// </summary>
    public virtual void IncReversals()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.reversals[mode] = this.reversals[mode] + 1;
            AchievementsHub.SetSteamReversals(intArrayTotal(this.reversals));
            this.CheckReversalUnlocks();
        }
        return;
    }

    public virtual void IncSlams()
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            System.Int32 mode = GetMode();
            this.slams[mode] = this.slams[mode] + 1;
            AchievementsHub.SetSteamSlams(intArrayTotal(this.slams));
            this.CheckSlamUnlocks();
        }
        return;
    }

    /// <summary>
    /// Keeps the larger of the stored time and the new time for the current mode; a stored 120 with
    /// 95 submitted leaves 120.
    /// </summary>
    public virtual void SubmitLongestTime(float gameTime)
    {
        if (gameStatTracker.trackingDisabled)
        {
            Debug.Log("(tracking disabled (allTimeStats))");
        }
        else
        {
            this.longestGame[GetMode()] = Mathf.Max(this.longestGame[GetMode()], gameTime);
        }
        return;
    }

    /// <summary>
    /// Runs every threshold check against the current totals without changing any counter. This can
    /// grant unlocks for totals that no Inc call checked, such as values just loaded from storage.
    /// </summary>
    public virtual void CheckAllUnlocks()
    {
        this.CheckTimePlayedUnlocks();
        this.CheckGoalsUnlocks();
        this.CheckSlamDunkUnlocks();
        this.CheckHomeRunUnlocks();
        this.CheckGrandSlamUnlocks();
        this.CheckSlamUnlocks();
        this.CheckReversalUnlocks();
    }

    public virtual void CheckTimePlayedUnlocks()
    {
        // Each step truncates the running sum to an int, so fractions are dropped per mode: 10.7
        // and 20.6 give 10 and then 30, not 31.
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
           num = (int)(num + this.timeSpentInGame[i]);
        }
        // The two thresholds are tested separately, so a total at or above 86400 triggers both
        // unlock calls.
        if (num >= 86400)
        {
            AchievementsHub.UnlockVideoballDay();
        }
        if (num >= 36000)
        {
            AchievementsHub.UnlockVideoballNight();
        }
        return;
    }

    /// <summary>
    /// Sums goals over all modes and unlocks every threshold the total meets, so 600 calls X500,
    /// X100 and WelcomeToVideoball. IncGoalsScored calls this after every goal, so these unlock
    /// calls repeat on each later goal.
    /// </summary>
    public virtual void CheckGoalsUnlocks()
    {
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
           num += this.goals[i];
        }
        if (num >= 10000)
        {
            AchievementsHub.UnlockVideoball10K();
        }
        if (num >= 2000)
        {
            AchievementsHub.UnlockVideoball2K();
        }
        if (num >= 500)
        {
            AchievementsHub.UnlockVideoballX500();
        }
        if (num >= 100)
        {
            AchievementsHub.UnlockVideoballX100();
        }
        if (num >= 10)
        {
            AchievementsHub.UnlockWelcomeToVideoball();
        }
        return;
    }

    /// <summary>
    /// Same pattern for slam dunks, with thresholds of 500, 100 and 10 over all modes.
    /// </summary>
    public virtual void CheckSlamDunkUnlocks()
    {
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
           num += this.slamDunks[i];
        }
        if (num >= 500)
        {
            AchievementsHub.UnlockSlamDunkest();
        }
        if (num >= 100)
        {
            AchievementsHub.UnlockSlamDunker();
        }
        if (num >= 10)
        {
            AchievementsHub.UnlockSlamDunk();
        }
        return;
    }

    /// <summary>
    /// The higher threshold calls UnlockHomeRun and the lower one calls UnlockHomeRunner, so 150
    /// homeruns over all modes calls both.
    /// </summary>
    public virtual void CheckHomeRunUnlocks()
    {
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
           num += this.homeruns[i];
        }
        if (num >= 100)
        {
            AchievementsHub.UnlockHomeRun();
        }
        if (num >= 10)
        {
            AchievementsHub.UnlockHomeRunner();
        }
        return;
    }

    /// <summary>
    /// Single threshold: 10 grand slams over all modes.
    /// </summary>
    public virtual void CheckGrandSlamUnlocks()
    {
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
            num += this.grandSlams[i];
        }
        if (num >= 10)
        {
            AchievementsHub.UnlockGrandSlammer();
        }
        return;
    }

    /// <summary>
    /// Single threshold: 1000 slams over all modes.
    /// </summary>
    public virtual void CheckSlamUnlocks()
    {
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
           num += this.slams[i];
        }
        if (num >= 1000)
        {
            AchievementsHub.UnlockSlammer();
        }
        return;
    }

    /// <summary>
    /// Single threshold: 100 reversals over all modes.
    /// </summary>
    public virtual void CheckReversalUnlocks()
    {
        System.Int32 num = 0;
        for (int i = 0; i < this.suffixes.Length; i++)
        {
           num += this.reversals[i];
        }
        if (num >= 100)
        {
            AchievementsHub.UnlockCounterattacker();
        }
        return;
    }

    /// <summary>
    /// Builds two-item rows of label and value for one mode, in a fixed order. The mode must be 0
    /// to 3 or the array reads throw IndexOutOfRangeException. Values use the default ToString, so
    /// time values show as raw numbers.
    /// </summary>
    public virtual List<List<string>> ConvertToStringPairList(System.Int32 mode)
    {
        List<List<string>> list = new System.Collections.Generic.List<System.Collections.Generic.List<System.String>>();
        this.AddOne(list, "Games Played", this.gamesPlayed[mode].ToString());
        this.AddOne(list, "Time Spent In Game", this.timeSpentInGame[mode].ToString());
        this.AddOne(list, "Goals Scored", this.goals[mode].ToString());
        this.AddOne(list, "Slam Dunks", this.slamDunks[mode].ToString());
        this.AddOne(list, "Jams", this.jams[mode].ToString());
        this.AddOne(list, "Homeruns", this.homeruns[mode].ToString());
        this.AddOne(list, "Grand Slams", this.grandSlams[mode].ToString());
        this.AddOne(list, "Downtowns", this.downtowns[mode].ToString());
        this.AddOne(list, "Own Goals", this.ownGoals[mode].ToString());
        this.AddOne(list, "Tackles", this.tackles[mode].ToString());
        this.AddOne(list, "Level 1 Shots", this.levelOnes[mode].ToString());
        this.AddOne(list, "Level 2 Shots", this.levelTwos[mode].ToString());
        this.AddOne(list, "Level 3 Shots", this.levelThrees[mode].ToString());
        this.AddOne(list, "Shots On Ball", this.shotsOnBall[mode].ToString());
        this.AddOne(list, "Barriers Made", this.barriersMade[mode].ToString());
        this.AddOne(list, "Barriers Destroyed", this.barriersDestroyed[mode].ToString());
        // The Left counter is shown as West and the Right counter as East, and each row shows only
        // the win count.
        this.AddOne(list, "W/L From West", this.gamesWonLeft[mode].ToString());
        this.AddOne(list, "W/L From East", this.gamesWonRight[mode].ToString());
        // Float division of the accumulated difference by games played: 12 over 8 games gives 1.5.
        // With no games played, 0 / 0 gives NaN.
        this.AddOne(list, "Average Score Diff", (this.scoreDifferenceAccumulation[mode] * 1f / this.gamesPlayed[mode] * 1f).ToString());
        this.AddOne(list, "Reversals", this.reversals[mode].ToString());
        this.AddOne(list, "Slams", this.slams[mode].ToString());
        this.AddOne(list, "Longest Game", this.longestGame[mode].ToString());
        return list;
    }

    /// <summary>
    /// Appends one row. The value is already a string, so its ToString call returns it unchanged.
    /// </summary>
    private void AddOne(List<List<string>> spl, string label, string value)
    {
        List<string> item = new System.Collections.Generic.List<System.String>();
        item.Add(label);
        item.Add(value.ToString());
        spl.Add(item);
        return;
    }

    /// <summary>
    /// Returns 3 whenever Globals.UnetMultiplayer is true, whatever the player count. Otherwise 2
    /// players gives 0, 4 gives 1, 6 gives 2, and any other count falls back to 0, sharing the
    /// first slot.
    /// </summary>
    public virtual int GetMode()
    {
        bool flag = true;
        return Globals.UnetMultiplayer != flag ? (Globals.numberOfPlayers != 2 ? (Globals.numberOfPlayers != 4 ? (Globals.numberOfPlayers != 6 ? 0 : 2) : 1) : 0) : 3;
    }

    /// <summary>
    /// Adds the three level counters for one mode; shotsOnBall is not part of this sum.
    /// </summary>
    public virtual int TotalShots(int mode)
    {
        return this.levelOnes[mode] + this.levelTwos[mode] + this.levelThrees[mode];
    }

    /// <summary>
    /// Adds every element, using Extensions.get_length for the count, so an empty array gives 0.
    /// </summary>
    public virtual int intArrayTotal(int[] ints)
    {
        int num=0;
        for (int i = 0; i < Extensions.get_length(ints); i++)
        {
            num += ints[i];
        }
        return num;
    }

    /// <summary>
    /// Float counterpart of intArrayTotal, used for the time totals sent to AchievementsHub.
    /// </summary>
    public virtual float floatArrayTotal(float[] floats)
    {
        float num = 0f;
        for (int i = 0; i < Extensions.get_length(floats); i++)
        {
           num = num + floats[i];
        }
        return num;
    }
}
