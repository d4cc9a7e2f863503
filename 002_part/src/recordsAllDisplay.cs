/*
 * Fills the all-time stats table from the allTimeStats singleton. It shows the stats panel, hides
 * the single-initials table, labels the column with the localized word for ALL, and writes each
 * stat for indices 0 to 3. Every TextMesh array needs at least four entries, and each must line up
 * with the matching allTimeStats array.
 */
using UnityEngine;

// All-time stats table
[System.Serializable]
public class recordsAllDisplay : MonoBehaviour {
	
		
	public Transform myInfoStrip;
	public TextMesh initialsText;
	public TextMesh[] gamesPlayed;
	public TextMesh[] timeInGame;
	public TextMesh[] totalGoals;
	public TextMesh[] slamDunks;
	public TextMesh[] jams;
	public TextMesh[] homeRuns;
	public TextMesh[] grandSlams;
	public TextMesh[] downtowns;
	public TextMesh[] totalShots;
	public TextMesh[] shotsOnBall;
	public TextMesh[] lvl1Shots;
	public TextMesh[] lvl2Shots;
	public TextMesh[] lvl3Shots;
	public TextMesh[] slams;
	public TextMesh[] reversals;
	public TextMesh[] barriersMade;
	public TextMesh[] barriersDestroyed;
	public TextMesh[] tackles;
	public TextMesh[] longestGame;

	public recordsAllDisplay() {
		
	}

	public virtual void DisplayStats() {
		
		// Objects are located by name, so both must exist and be active for Find to return them.
		// The panel is turned on before the initials table is hidden.
		GameObject.Find("recordsStats(Clone)").SetActiveRecursively(true);
		GameObject.Find("recordsInitial").SetActive(false);
		initialsText.text = LocalizationManager.Instance().GetLocalizedWordForKey("ALL");
		
		
		
		for(int i = 0; i < 4; i++) {
			gamesPlayed[i].text = allTimeStats.Instance().gamesPlayed[i].ToString();
			
			// Fractional seconds are dropped first. For example, 3725.8 becomes 3725, which is 1 h
			// (3725/3600), 2 min (62 % 60) and 5 s, shown as 01h02m05s. Hours are not capped, so
			// 100 or more prints in full.
			int secondsTimePlayed = (int) Mathf.Floor(allTimeStats.Instance().timeSpentInGame[i]);
			int seconds = secondsTimePlayed % 60;
			int minutes = (secondsTimePlayed / 60) % 60;
			int hours = secondsTimePlayed / 3600;
			timeInGame[i].text = hours.ToString("00") + "h" + minutes.ToString("00") + "m" + seconds.ToString("00") + "s";
			
			totalGoals[i].text = allTimeStats.Instance().goals[i].ToString();
			slamDunks[i].text = allTimeStats.Instance().slamDunks[i].ToString();
			jams[i].text = allTimeStats.Instance().jams[i].ToString();
			homeRuns[i].text = allTimeStats.Instance().homeruns[i].ToString();
			grandSlams[i].text = allTimeStats.Instance().grandSlams[i].ToString();
			downtowns[i].text = allTimeStats.Instance().downtowns[i].ToString();
			// Total shots comes from a method rather than a stored array, unlike the other stats.
			totalShots[i].text = allTimeStats.Instance().TotalShots(i).ToString();
			shotsOnBall[i].text = allTimeStats.Instance().shotsOnBall[i].ToString();
			lvl1Shots[i].text = allTimeStats.Instance().levelOnes[i].ToString();
			lvl2Shots[i].text = allTimeStats.Instance().levelTwos[i].ToString();
			lvl3Shots[i].text = allTimeStats.Instance().levelThrees[i].ToString();
			slams[i].text = allTimeStats.Instance().slams[i].ToString();	
			reversals[i].text = allTimeStats.Instance().reversals[i].ToString();
			barriersMade[i].text = allTimeStats.Instance().barriersMade[i].ToString();
			barriersDestroyed[i].text = allTimeStats.Instance().barriersDestroyed[i].ToString();
			tackles[i].text = allTimeStats.Instance().tackles[i].ToString();
			
			// The longest game shows two decimals, for example 93.50 s.
			longestGame[i].text = allTimeStats.Instance().longestGame[i].ToString("F2") + " s";
			
			
			
		}
		
	
	
		
		
	}


}
