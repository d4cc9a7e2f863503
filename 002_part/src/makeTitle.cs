/*
 * Chooses what this scene does at start from Globals flags. With makeTheTitle set, a pending
 * MakeLevelSelectOnStart spawns the arena-select prefab and clears the flag; otherwise the title
 * prefab spawns unless UnetMultiplayer is set. Separately, UnetMultiplayer triggers
 * LevelPopper.OnlineTestFunction after 0.5 s. With makeTheTitle off, it clears team, side and
 * player-enabled globals, sets timeScale to 1, and re-enables all six players one second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class makeTitle : MonoBehaviour {
	public bool makeTheTitle = true;
	public Transform titleObjVallario;
	public Transform arenaSelectObj;
	
	public LevelPopper lp;

	public virtual void Start () {
		if(makeTheTitle == true) 
		{

			if(Globals.MakeLevelSelectOnStart == true)
			{
				Instantiate(arenaSelectObj, Vector3.zero, Quaternion.Euler(90,-180,0));
				// Clearing the flag means a later load of this scene shows the title again.
				Globals.MakeLevelSelectOnStart = false;
			}
			else if(!Globals.UnetMultiplayer) Instantiate(titleObjVallario, Vector3.zero, Quaternion.identity);

			if(Globals.UnetMultiplayer == true)
			{
				print("doing multiplayer title spawn");
				StartCoroutine(DoWait(0.5f));
			}
		}
		if(makeTheTitle == false) 
		{
			Globals.ShipSelectLeftTeam = 0;
			Globals.ShipSelectRightTeam = 0;
			
			Globals.playerEnabled1 = false;
			Globals.P1Left = true;
			Globals.playerEnabled2 = false;
			Globals.P2Left = false;
			Globals.playerEnabled3 = false;
			Globals.P3Left = true;
			Globals.playerEnabled4 = false;
			Globals.P4Left = false;
			Globals.playerEnabled5 = false;
			Globals.P5Left = true;
			Globals.playerEnabled6 = false;
			Globals.P6Left = false;
			
			Globals.ShipSelect = false;		
			
			Time.timeScale=1;
			
			StartCoroutine(WaitSome());
		}
	}

	public virtual IEnumerator WaitSome()
	{
		// WaitForSeconds uses scaled time, which is why Start sets timeScale to 1 before this
		// coroutine starts.
		yield return new WaitForSeconds(1);
		
		Globals.playerEnabled1 = true;
		Globals.playerEnabled2 = true;
		Globals.playerEnabled3 = true;
		Globals.playerEnabled4 = true;
		Globals.playerEnabled5 = true;
		Globals.playerEnabled6 = true;
	}

	//delay when we're transitioning from tween menu to a multiplayer game
	public virtual IEnumerator DoWait(float time)
	{
		yield return new WaitForSeconds(time);
		
		//make multiplayer stuff active again
		lp.OnlineTestFunction();
	}
}
