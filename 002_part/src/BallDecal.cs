/// <summary>
/// Shows one decal child on each ball, with the choice shared across all balls through static
/// fields. Start instantiates the decal prefabs under the ball, then applies either the shared
/// index or, in random mode, a random pick. After that setup, OnEnable repeats the pick. OnDisable
/// removes the ball's entry from the shared on-screen list, which random picks use to avoid
/// repeats. The static CycleSelectedDecal and ClearAllDecals step or reset every ball in the scene
/// at once.
/// </summary>
[System.Serializable]
public class BallDecal : UnityEngine.MonoBehaviour {
    public UnityEngine.GameObject[] decals;
	public UnityEngine.GameObject[] PAXdecals;

	public int startingDecal;
	[System.NonSerialized]
    public static bool decalIsRandom = false; 

	[System.NonSerialized]
    public static int decalIndex = -1;
	[System.NonSerialized]
    public static System.Collections.Generic.List<int> decalsOnScreen;
	int myDecal;

	public bool includeBlankInRandom = false;

	bool didSetup = false;



	public virtual void Start () {
		// PAX mode swaps in the other prefab set before anything is instantiated.
		if (SetVariables.PaxMode)
			decals = PAXdecals;

		transform.localScale = UnityEngine.Vector3.one;
		
		for (int i = 0; i < decals.Length; i ++) {
			// Each prefab entry is replaced in place by its scene instance, so every later
			// SetActive call toggles the instances.
			decals[i] = UnityEngine.Object.Instantiate(decals[i]) as UnityEngine.GameObject;
			decals[i].transform.SetParent(transform, true);
			decals[i].transform.localPosition = new UnityEngine.Vector3 (0, 0, 0.1f);
			decals[i].transform.rotation = transform.rotation;
			decals[i].transform.localScale = transform.localScale;
		}

		if (decalsOnScreen == null)
			decalsOnScreen = new System.Collections.Generic.List<int>();
		// -1 marks the shared index as unset, so only the first ball to start seeds it from its
		// own startingDecal.
		if (decalIndex == -1)
			decalIndex = startingDecal;

		ChangeDecal (decalIsRandom ? GetRandomDecal () : decalIndex);

		didSetup = true;
	}

	public virtual void OnEnable () {
		// Unity calls OnEnable before Start, so this waits until the decal instances exist.
		if (!didSetup)
			return;
		
		ChangeDecal (decalIsRandom ? GetRandomDecal () : decalIndex);
	}

	public virtual void OnDisable () {
		decalsOnScreen.Remove (myDecal);
	}

	int GetRandomDecal () {
		// Index 0 is left out of random picks unless includeBlankInRandom is set.
		int decalStart =  includeBlankInRandom ? 0 : 1;

		bool allDecalsInUse = true;
		for (int i = decalStart; i < decals.Length; i ++) {
			if (!decalsOnScreen.Contains (i)) {
				allDecalsInUse = false;
				break;
			}
		}

		int randDecal = 0;
		// When every candidate is already shown, a repeat is allowed; otherwise the loop retries
		// until it draws a free index, which must exist. Example: 4 decals, start 1, with 1 and 3
		// on screen: it retries until it draws 2.
		if (allDecalsInUse)
			randDecal = UnityEngine.Random.Range(decalStart, decals.Length);
		else
			while (true) {
				randDecal =  UnityEngine.Random.Range(decalStart, decals.Length);
				if (!decalsOnScreen.Contains (randDecal))
					break;		
			}
		myDecal = randDecal;
		decalsOnScreen.Add(randDecal);
		return randDecal;
	}

	void ChangeDecal (int newIndex) {

			foreach (UnityEngine.GameObject d in decals)
			   d.SetActive (false);

		// An out-of-range index turns on random mode for every ball, for example when cycling
		// steps past either end.
		if (newIndex >= decals.Length ||  newIndex < 0) {
			decalIsRandom = true;
			decalIndex = GetRandomDecal();
		}
		else
			decalIndex = newIndex;


			decals[decalIndex].SetActive (true);
	}

	void FirstDecal () {
			foreach (UnityEngine.GameObject d in decals)
			   d.SetActive (false);

		decalIndex = 0;

			decals[decalIndex].SetActive (true);
	}

	void LastDecal () {
			foreach (UnityEngine.GameObject d in decals)
			   d.SetActive (false);
		
		decalIndex = decals.Length-1;
		
			decals[decalIndex].SetActive (true);
	}

	/// <summary>
	/// Steps the shared index once and applies the result to every ball. In random mode the flag is
	/// cleared and every ball moves to the first or last decal.
	/// </summary>
	public static void CycleSelectedDecal (bool next) {
		bool wasRandom = BallDecal.decalIsRandom;
		// The target is computed once from the shared index, so every ball gets the same value
		// even after the first ChangeDecal updates decalIndex. Example: 4 decals at index 3 with
		// next gives 4, which is out of range and switches all balls to random picks.
		int targetIndex = next ? decalIndex + 1 : decalIndex - 1;
		foreach (BallDecal ball in FindObjectsOfType(typeof (BallDecal)) as BallDecal[]) {
			if (!wasRandom)
				ball.ChangeDecal (targetIndex);
			else {
				BallDecal.decalIsRandom = false;
				if (next)
					ball.FirstDecal();
				else
					ball.LastDecal();
			}
		}
	}

	/// <summary>
	/// Puts every ball on decal 0 without changing the random flag.
	/// </summary>
	public static void ClearAllDecals () {
		foreach (BallDecal ball in FindObjectsOfType(typeof (BallDecal)) as BallDecal[]) {
			ball.FirstDecal();
		}
	}
}
