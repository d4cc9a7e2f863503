/*
 * When doPos is set, reads the level's topWall depth and scales the camera size and scoreboard
 * depth and scale by it, then clears the flag so this runs once.
 */
using UnityEngine;

[System.Serializable]
public class togglePlayerNum : MonoBehaviour
{
	public Transform level0;
	public Transform level1;
	private Transform topWallObj;
	private Transform levelObj;
	private int currentLevel=1;
	private int levelMax=2;
	private bool doPos;
	
	public virtual void Update ()
	{
		if(doPos)
		{
			levelObj = GameObject.Find("levelObj").transform;
			topWallObj = levelObj.FindChild("topWall");
			print(topWallObj.transform.position.z);
			
			// The ratio z / -19 is 1 for a wall at z = -19, giving size 23; a wall at -28.5 gives
			// 1.5 and size 34.5.
			mainCamera.OriginalCamSize = 23*(topWallObj.transform.position.z/-19);
			mainCamera.CamSizeToGoTo = mainCamera.OriginalCamSize;

			
		
			scoreboardPosition.ZPos = -20.76f*(topWallObj.transform.position.z/-19);
			scoreboardPosition.scaleTo = new Vector3(0.91f,0.91f,0.91f) * (topWallObj.transform.position.z/-19);
			
			doPos = false;
		}
	}
}
