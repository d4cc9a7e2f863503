/// <summary>
/// Swaps between the window camera and one of several diagram objects. ShowDiagram activates one
/// diagram and disables the camera, and HideDiagram hides them all and enables it again.
/// </summary>
[System.Serializable]
public class GoalTypeDiagrams : UnityEngine.MonoBehaviour {
	
	public UnityEngine.GameObject[] diagrams;
	UnityEngine.Camera cam;
	
	public virtual void Update () {
		// The camera is looked up by name each frame until found, and both Show and Hide need it
		// to be set.
		if (cam == null) {
			UnityEngine.GameObject windowcam = UnityEngine.GameObject.Find ("WindowCam");
			if (windowcam != null)
				cam = (UnityEngine.Camera)windowcam.GetComponent (typeof(UnityEngine.Camera));
		}
	}

	public virtual void HideDiagram () {
		HideAllDiagrams ();
		cam.enabled = true;
	}

	public virtual void ShowDiagram (int index) {
		if (!SetVariables.ShowGoalTypeDiagrams)
			return;
		
		HideAllDiagrams ();
		// index must be within the diagrams array.
		diagrams[index].SetActive(true);
		cam.enabled = false;
	}

	void HideAllDiagrams () {
		foreach (UnityEngine.GameObject n in diagrams)
			n.SetActive (false);

	}
}
