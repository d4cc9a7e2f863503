/*
 * Plain holder for one leaderboard entry: an unsigned rank and score, and a display name.
 */
using UnityEngine;

class LeaderboardRow
{
	public uint rank;
	public string name;
	public uint score;
};
