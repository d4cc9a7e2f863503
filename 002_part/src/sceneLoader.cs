/*
 * Loads the scene named by sceneToLoad when loadScene is called.
 */
using UnityEngine;

[System.Serializable]
public class sceneLoader : MonoBehaviour {
	
	public string sceneToLoad;
		
	public void loadScene()
	{
		Application.LoadLevel(sceneToLoad);
	}

}
