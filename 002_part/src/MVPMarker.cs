/*
 * Marks the best value in each stat column of a match stats screen by spawning the fakeBall prefab
 * under the winning TextMesh. HighlightMVPs runs each column through GetBestInt, the accuracy or
 * possession helpers, or the team streak comparison. Each of these parses the displayed text,
 * finds the best value among active entries, then highlights every entry equal to it, so tied
 * entries each get a marker. Per-player arrays are scanned only in a centered range that skips
 * cpuSkip entries at each end.
 */
using System;
using UnityEngine;

[Serializable]
public class MVPMarker : MonoBehaviour
{
    /// <summary>
    /// Marker prefab cloned under each winning entry.
    /// </summary>
    public Transform fakeBall;
	public TextMesh[] totalGoals;
	public TextMesh[] slamDunks;
	public TextMesh[] jams;
	public TextMesh[] homeRuns;
	public TextMesh[] grandSlams;
	public TextMesh[] downtowns;
	public TextMesh[] doubles;
	public TextMesh[] triples;

	public TextMesh[] bestStreak;
	public TextMesh leftTeamStreak;
	public TextMesh rightTeamStreak;

	public TextMesh[] assists;
    public TextMesh[] ownGoals;
	
	public TextMesh[] totalShots;
	public TextMesh[] shotsOnBall;
	public TextMesh[] lvl1Shots;
	public TextMesh[] lvl2Shots;
	public TextMesh[] lvl3Shots;
	public TextMesh[] slams;
	public TextMesh[] reversals;
	public TextMesh[] accuracy;
	
	public TextMesh[] tackles;
	public TextMesh[] tackled;
	public TextMesh[] friendlyTackles;
	public TextMesh[] touchedBall;

	public TextMesh[] barriersMade;
	public TextMesh[] barriersDestroyed;
	
	public TextMesh leftTeamPossession;
	public TextMesh rightTeamPossession;
	
	public virtual void HighlightMVPs()
	{
		//OFFENSE
        GetBestInt((totalGoals), true);
		GetBestInt(slamDunks, true);
		GetBestInt(jams, true);
		GetBestInt(homeRuns, true);
		GetBestInt(grandSlams, true);
		GetBestInt(downtowns, true);
		GetBestInt(doubles, true);
		GetBestInt(triples, true);

        GetBestInt( (bestStreak), true);
        GetHighestTeamStreak();
		
		// Assists are ranked only with more than two players.
		if(Globals.numberOfPlayers > 2)
			GetBestInt(assists, true);

		
		//OFFENSE
		GetBestInt(totalShots, true);
		GetBestInt(shotsOnBall, true);
		GetBestInt(lvl1Shots, true);
		GetBestInt(lvl2Shots, true);
		GetBestInt(lvl3Shots, true);
		GetBestInt(slams, true);
		GetBestInt(reversals, true);
		GetHighestAccuracy();

		
		//MISC
		GetBestInt(tackles, true);
		// false means the lowest value wins.
		GetBestInt(tackled, false);
		if(Globals.numberOfPlayers > 2)
			GetBestInt(friendlyTackles, false);
		GetBestInt(touchedBall, false);

		
		//DEFENSE
		GetBestInt(barriersMade, true);
		GetBestInt(barriersDestroyed, true);
		
		
		//TEMPO
		GetHighestPossession();
	}

    public virtual void GetBestInt ( TextMesh[] textArray, bool higherIsBetter )
    {
        // Starts at 0 when higher wins, or at 1000000000 when lower wins, so the first active
        // entry replaces it.
        int best = 0;
        if ( higherIsBetter )
            best = 0;
        else
            best = 1000000000;

        // Four players skip one entry at each end and two players skip two. For example, a
        // six-entry array with two players checks only indices 2 and 3, and other counts check all
        // entries.
        int cpuSkip = 0;
        if ( Globals.numberOfPlayers == 4 )
            cpuSkip = 1;
        else if ( Globals.numberOfPlayers == 2 )
            cpuSkip = 2;

        for ( int i = cpuSkip; i < textArray.Length - cpuSkip; i++ ) {
            // Entries that are inactive in the hierarchy are not counted.
            if ( !textArray [i].gameObject.activeInHierarchy )
                continue;
            TextMesh text = textArray [i];
            string str = text.text;
            // int.Parse throws if the text is not a whole number.
            int num = int.Parse ( str );
            if ( ( num > best && higherIsBetter == true ) || ( num < best && higherIsBetter == false ) )
                best = num;
        }

        // When higher wins, a column of all zeros gets no marker. When lower wins, every minimum
        // is marked: tackled values 3, 1, 1 mark both 1s.
        if ( best > 0 || !higherIsBetter ) {
            for ( int i = cpuSkip; i < textArray.Length - cpuSkip; i++ ) {
                if ( !textArray [i].gameObject.activeInHierarchy )
                    continue;
                TextMesh text = textArray [i];
                string str = text.text;
                int num = int.Parse ( str );
                if ( num == best )
                    HighlightBestEntry ( text );
            }
        }
    }

    public virtual void GetHighestAccuracy ()
    {
        float bestAccuracy = 0;

        int cpuSkip = 0;
        if ( Globals.numberOfPlayers == 4 )
            cpuSkip = 1;
        else if ( Globals.numberOfPlayers == 2 )
            cpuSkip = 2;

        for ( int i = cpuSkip; i < accuracy.Length - cpuSkip; i++ ) {
            if ( !accuracy [i].gameObject.activeInHierarchy )
                continue;
            TextMesh text = accuracy [i];
            string str = text.text;
            float num = ParseFloatFromPercent ( str );
            if ( num > bestAccuracy )
                bestAccuracy = num;
        }

        // No marker when every active accuracy is 0%.
        if ( bestAccuracy > 0 ) {
            for ( int i = cpuSkip; i < accuracy.Length - cpuSkip; i++ ) {
                if ( !accuracy [i].gameObject.activeInHierarchy )
                    continue;
                TextMesh text = accuracy [i];
                string str = text.text;
                float num = ParseFloatFromPercent (str);
                if(num == bestAccuracy)
                    HighlightBestEntry(text);
            }
        }
    }

    public virtual float ParseFloatFromPercent ( string percentText )
	{
        // Drops the last character before parsing, so "45%" gives 45. An empty string throws.
        percentText = percentText.Substring ( 0, percentText.Length-1 );
		return float.Parse( percentText );
	}
	
	public virtual void GetHighestTeamStreak ()
	{
        // Skipped with two players, or in challenge mode when arenaSelectMenu.arcadeSlotTwo is -1.
        if ( ( Globals.ChallengeMode && arenaSelectMenu.arcadeSlotTwo == -1 ) || (Globals.numberOfPlayers == 2 ) )
            return;
		int leftTeamBestStreak = int.Parse(leftTeamStreak.text);
		int rightTeamBestStreak = int.Parse(rightTeamStreak.text);
		
		// Equal streaks get no marker.
		if(leftTeamBestStreak > rightTeamBestStreak)
			HighlightBestEntry(leftTeamStreak);
		else if(rightTeamBestStreak > leftTeamBestStreak)
			HighlightBestEntry(rightTeamStreak);
	}
	
	public virtual void GetHighestPossession ()
	{
		float leftTeamPos = ParseFloatFromPercent(leftTeamPossession.text);
		float rightTeamPos = ParseFloatFromPercent(rightTeamPossession.text);
		
		// Equal possession gets no marker.
		if(leftTeamPos > rightTeamPos)
			HighlightBestEntry(leftTeamPossession);
		else if(rightTeamPos > leftTeamPos)
			HighlightBestEntry(rightTeamPossession);
	}
	
	public virtual void HighlightBestEntry ( TextMesh bestEntry )
	{
        // Placed at a fixed offset from the entry's position. It is then parented, turned 270°
        // about x, and given a local scale of 1 relative to the entry.
        Transform fakeBall = (Transform)Instantiate(this.fakeBall, bestEntry.transform.position + new Vector3(-.05f,-.5f,-0.32f ), Quaternion.identity);
		    
        fakeBall.transform.parent = bestEntry.transform;
        fakeBall.eulerAngles = new Vector3(270,0,0);
		fakeBall.localScale = new Vector3(1,1,1);
	}
}
