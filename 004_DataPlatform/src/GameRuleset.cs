/*
 * Carries match settings into the game scene. CreateGame puts them on a new object named "ruleset"
 * that survives the scene change, then loads "gameScene".
 */
using UnityEngine;

public class GameRuleset : MonoBehaviour {
    public string[] initials = new string[4];
	public string lvlName;
	public float timeLimit;
	public int maxBalls;
	public int scoreLimit;
	public AudioClip bgm;
	
	public static void CreateGame(string[] Initials, string LvlName,float TimeLimit,int MaxBalls,int ScoreLimit,AudioClip Bgm)
	{
		GameObject g = new GameObject();
		g.name = "ruleset";
		DontDestroyOnLoad(g);
		GameRuleset ruleset = g.AddComponent<GameRuleset>();
		
        // The array is assigned by reference, so later changes the caller makes to Initials also
        // appear here.
        ruleset.initials = Initials;
        ruleset.lvlName = LvlName;
		ruleset.timeLimit = TimeLimit;
		ruleset.maxBalls = MaxBalls;
		ruleset.scoreLimit = ScoreLimit;
		ruleset.bgm = Bgm;
		Application.LoadLevel ("gameScene");
	}
}
