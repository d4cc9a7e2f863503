/*
 * Holds twenty TextMesh references for an all-time stats screen, which are filled in through the
 * Unity inspector; the class has no logic of its own that writes text into them.
 */
using System;
using UnityEngine;

[System.Serializable]
public class allTimeStatsDisplay : MonoBehaviour
{
    public TextMesh gamesPlayed;
    public TextMesh timeSpent;
    public TextMesh goalsScored;
    public TextMesh slamDunks;
    public TextMesh jams;
    public TextMesh homeruns;
    public TextMesh grandSlams;
    public TextMesh downtowns;
    public TextMesh totalShots;
    public TextMesh shotsOnBall;
    public TextMesh levelOnes;
    public TextMesh levelTwos;
    public TextMesh levelThrees;
    public TextMesh slams;
    public TextMesh counters;
    public TextMesh barriersMade;
    public TextMesh barriersDestroyed;
    public TextMesh tackles;
    public TextMesh longestGamePlayed;
    public TextMesh favoriteMusic;

    /// <summary>
    /// An empty constructor; Unity creates the component, and the field values come from the
    /// serialized scene or prefab.
    /// </summary>
    public allTimeStatsDisplay() { }
}
