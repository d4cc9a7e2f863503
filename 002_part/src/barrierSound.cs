/*
 * Plays the barrier sound at the world origin on every enable except the first, which is skipped.
 */
using UnityEngine;

[System.Serializable]
public class barrierSound : MonoBehaviour {
	
	 public bool firstEnable;
	
		// Use this for initialization
	public barrierSound () {
		firstEnable = true;		
	}
	
	public virtual void OnEnable () {
		if(!firstEnable){
			AudioClip noisey = SfxManager.Instance().barrierSound;		
			AudioSource.PlayClipAtPoint(noisey, new Vector3 (0, 0, 0), SfxManager.GetSoundVolume() );
		}else{
			firstEnable = false;
		}
	}//end enable
	
}//end Class
