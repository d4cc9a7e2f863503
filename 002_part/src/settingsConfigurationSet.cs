using UnityEngine;

// Raised when a match's settings have been chosen, before its countdown starts.
[System.Serializable]
public class settingsConfigurationSet : MonoBehaviour {
	public static bool firstLoad;
}
