/// <summary>
/// Runs the player-count menu through public entry points. Each of the three count methods stores
/// 2, 4 or 6 in Globals.numberOfPlayers and starts WaitAndLoadScene, while GoBack rebuilds the main
/// menu. Both coroutines first play the select clip, lock cursorScript and turn on the selection
/// blink's alphaChanger before waiting.
/// </summary>
[System.Serializable]
public class howManyPlayersHandler : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject myPrefab;
	
	public UnityEngine.Vector3 targetPosition;
	
	public bool defaultPosition = true;
	
	public UnityEngine.GameObject vallarioBg;
	
	public bool loadNewScene = false;
	
	public UnityEngine.Transform selectionBlink;
	
	public menuCursor cursorScript;
	
	public UnityEngine.Transform mainMenuObj;
	
	public UnityEngine.Transform circleTransObj;
	
	/// <summary>
	/// Keeps the circle transition to a single spawn even when the count methods are called again,
	/// though each call still starts its own wait and scene load.
	/// </summary>
	private bool madeTrans = false;
	
	private UnityEngine.AudioClip menuSelect;
	
	public virtual void Start()
	{
		this.menuSelect = SfxManager.Instance().menuSelect;
	}
	
	public virtual void OneOnOne()
	{
		Globals.numberOfPlayers = 2;
		this.StartCoroutine(this.WaitAndLoadScene());
	}
	
	public virtual void TwoOnTwo()
	{
		Globals.numberOfPlayers = 4;
		this.StartCoroutine(this.WaitAndLoadScene());
	}
	
	public virtual void ThreeOnThree()
	{
		Globals.numberOfPlayers = 6;
		this.StartCoroutine(this.WaitAndLoadScene());
	}
	
	/// <summary>
	/// As an iterator, this only runs when passed to StartCoroutine; calling it directly does
	/// nothing.
	/// </summary>
	public virtual System.Collections.IEnumerator GoBack()
	{
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		this.cursorScript.canMove = false;
		alphaChanger selectionAlphaScript = ((alphaChanger)this.selectionBlink.GetComponent(typeof(alphaChanger)));
		selectionAlphaScript.enabled = true;
		yield return new UnityEngine.WaitForSeconds(0.7f);
		// Rebuilds the main menu at the origin with rotation (90, -180, 0), then destroys this
		// handler's object.
		UnityEngine.Object.Instantiate(this.mainMenuObj, new UnityEngine.Vector3((float) 0, (float) 0, (float) 0), UnityEngine.Quaternion.Euler((float) 90, (float) - 180, (float) 0));
		UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public virtual System.Collections.IEnumerator WaitAndLoadScene()
	{
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuSelect, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		this.cursorScript.canMove = false;
		alphaChanger selectionAlphaScript = ((alphaChanger)this.selectionBlink.GetComponent(typeof(alphaChanger)));
		selectionAlphaScript.enabled = true;
		if (!this.madeTrans) {
			// The transition spawns at this object's position, turned -90 degrees about Y.
			UnityEngine.Object.Instantiate(this.circleTransObj, this.transform.position, UnityEngine.Quaternion.Euler((float) 0, (float) - 90, (float) 0));
			this.madeTrans = true;
		}
		yield return new UnityEngine.WaitForSeconds(1.4f);
		UnityEngine.Application.LoadLevel("controlSelect");
	}
}
