/// <summary>
/// Drives a cursor over the entries in cursorPosObjs, using the combined stick and the Shoot button
/// of every player through InputWrapper. Update ignores input for the first half second. After that
/// it steps currentPos up or down with wrap-around and auto-repeat, and eases this object toward
/// the chosen entry every frame. Releasing Shoot starts one of four coroutines by index: indices 0
/// to 2 set the player count and load controlSelect, while index 3, like a rightward push, resets
/// prevCursorObj's mainMenuCursor and destroys this menu's grandparent object. canPush and canMove
/// are the shared locks, and canPush is cleared before any coroutine starts, so no further input is
/// taken.
/// </summary>
[System.Serializable]
public class howManyPlayersCursor : UnityEngine.MonoBehaviour
{
	public bool canMove = true;
	
	public bool canPush = true;
	
	public UnityEngine.Transform[] cursorPosObjs;
	
	/// <summary>
	/// Index into cursorPosObjs. Update wraps it into 0 to Length - 1 before indexing, and the
	/// start value of 1 puts the cursor on the second entry.
	/// </summary>
	private int currentPos = 1;
	
	private int i;
	
	/// <summary>
	/// Seconds the stick has been held past 0.5 up or down. Once it passes 0.3 it triggers a repeat
	/// step and drops back to 0.2, so held input repeats about every 0.1 s.
	/// </summary>
	private float cursorJumpCount = 0;
	
	/// <summary>
	/// Cursor of the menu this one returns to. The closing coroutines call resetObj on its
	/// mainMenuCursor, and once lerpLeft is set this cursor slides to its position.
	/// </summary>
	public UnityEngine.Transform prevCursorObj;
	
	public UnityEngine.Transform cursorGraphic;
	
	public UnityEngine.Transform cursorGraphicBlink;
	
	public UnityEngine.Transform menuHolderObj;
	
	public UnityEngine.Transform circleTransObj;
	
	public wobbleGeneral myWobbleScript;
	
	private UnityEngine.AudioClip menuSelect;
	
	private UnityEngine.AudioClip menuOrchestra;
	
	private UnityEngine.AudioClip menuBack;
	
	private UnityEngine.AudioClip menuUpDown;
	
	/// <summary>
	/// Startup delay of 0.5 unscaled seconds. Until it passes, Shoot, vertical and rightward input
	/// are all ignored.
	/// </summary>
	private bool didStartWait = false;
	
	private float startWaitCount = 0;
	
	/// <summary>
	/// Set when a rightward push starts OptionThreeLeft. From then on Update targets prevCursorObj
	/// instead of the current entry.
	/// </summary>
	private bool lerpLeft = false;
	
	public virtual void Start()
	{
		this.menuSelect = SfxManager.Instance().menuSelect;
		this.menuBack = SfxManager.Instance().menuBack;
		this.menuUpDown = SfxManager.Instance().menuUpDown;
		this.menuOrchestra = SfxManager.Instance().orchestra;
	}
	
	public virtual void Update()
	{
		// Unscaled time keeps the delays and easing running even when Time.timeScale is 0.
		float magnitude = UnityEngine.Time.unscaledDeltaTime;
		if (!this.didStartWait) {
			this.startWaitCount += 1 * magnitude;
			if (!(this.startWaitCount <= 0.5f)) {
				this.didStartWait = true;
				this.startWaitCount = 0;
			}
		}
		UnityEngine.Vector2 move = InputWrapper.GetMoveAllPlayers();
		// Acts on button release, not press. Clearing canPush blocks every later selection, step
		// and rightward push, since all of those checks require canPush.
		if (InputWrapper.GetButtonUpAnyPlayer("Shoot") && this.canPush && this.didStartWait) {
			this.myWobbleScript.amountTemp = this.myWobbleScript.amount;
			this.canPush = false;
			if (this.currentPos == 0) {
				this.StartCoroutine(this.OptionZero());
			}
			if (this.currentPos == 1) {
				this.StartCoroutine(this.OptionOne());
			}
			if (this.currentPos == 2) {
				this.StartCoroutine(this.OptionTwo());
			}
			if (this.currentPos == 3) {
				this.StartCoroutine(this.OptionThree());
			}
		}
		// First step of a press, which needs y strictly above 0.5. Clearing canMove makes it fire
		// once until the stick returns to the dead zone, and the wobble gets a fifth of its full
		// amount, against the full amount on a selection.
		if (!(move.y <= 0.5f) && this.canMove && this.canPush && this.didStartWait) {
			this.currentPos++;
			this.canMove = false;
			UnityEngine.AudioSource.PlayClipAtPoint(this.menuUpDown, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
			this.myWobbleScript.amountTemp = this.myWobbleScript.amount * 0.2f;
		}
		if (!(move.y >= -0.5f) && this.canMove && this.canPush && this.didStartWait) {
			this.currentPos--;
			this.canMove = false;
			UnityEngine.AudioSource.PlayClipAtPoint(this.menuUpDown, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
			this.myWobbleScript.amountTemp = this.myWobbleScript.amount * 0.2f;
		}
		// Auto-repeat while the stick is held. This also runs on the first step's frame, so the
		// counter starts there. At 60 fps it passes 0.3 after about 18 frames, then, reset to 0.2,
		// steps again about every 6 frames.
		if (!(move.y <= 0.5f) && this.canPush && this.didStartWait) {
			this.cursorJumpCount += 1 * magnitude;
			if (!(this.cursorJumpCount <= 0.3f)) {
				this.currentPos++;
				this.cursorJumpCount = 0.2f;
				UnityEngine.AudioSource.PlayClipAtPoint(this.menuUpDown, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
			}
		}
		if (!(move.y >= -0.5f) && this.canPush && this.didStartWait) {
			this.cursorJumpCount += 1 * magnitude;
			if (!(this.cursorJumpCount <= 0.3f)) {
				this.currentPos--;
				this.cursorJumpCount = 0.2f;
				UnityEngine.AudioSource.PlayClipAtPoint(this.menuUpDown, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
			}
		}
		// Dead zone |y| < 0.2 rearms single steps and clears the repeat timer. Between 0.2 and 0.5
		// nothing happens, so the stick there neither steps nor rearms.
		if (!(move.y <= -0.2f) && !(move.y >= 0.2f)) {
			this.canMove = true;
			this.cursorJumpCount = 0;
		}
		// Wraps after stepping and before indexing. With four entries, stepping up from 3 gives 4,
		// which becomes 0, and stepping down from 0 gives -1, which becomes 3.
		if (this.currentPos > this.cursorPosObjs.Length - 1) {
			this.currentPos = 0;
		}
		if (this.currentPos < 0) {
			this.currentPos = this.cursorPosObjs.Length - 1;
		}
		// A rightward push above 0.5 goes back instead of selecting. It also needs canMove, so it
		// won't fire while a vertical step is still held.
		if (!(move.x <= 0.5f)) {
			if (this.currentPos == 0 || this.currentPos == 1 || this.currentPos == 2 || this.currentPos == 3) {
				if (this.canMove && this.canPush && this.didStartWait) {
					this.canPush = false;
					this.canMove = false;
					this.lerpLeft = true;
					this.StartCoroutine(this.OptionThreeLeft());
				}
			}
		}
		UnityEngine.Vector3 curPos = this.cursorPosObjs[this.currentPos].transform.position;
		if (this.lerpLeft) {
			curPos = this.prevCursorObj.transform.position;
		}
		// Exponential ease in which each frame covers 15 × deltaTime of the remaining gap, a
		// quarter at 60 fps. Lerp clamps t at 1, so below 15 fps the cursor snaps straight to the
		// target.
		this.transform.position = UnityEngine.Vector3.Lerp(this.transform.position, curPos, 15 * magnitude);
	}
	
	/// <summary>
	/// Swaps the cursor graphic for its blinking one, stops the music handler's source and plays
	/// the orchestra clip. After 0.45 s it spawns the circle transition, and after another 0.7 s it
	/// sets WhichSong and loads controlSelect.
	/// </summary>
	public virtual System.Collections.IEnumerator OptionZero()
	{
		// Player count for index 0. OptionOne stores 4 and OptionTwo stores 6, with every other
		// step the same.
		Globals.numberOfPlayers = 2;
		this.cursorGraphic.GetComponent<UnityEngine.Renderer>().enabled = false;
		this.cursorGraphicBlink.GetComponent<UnityEngine.Renderer>().enabled = true;
		musicHandler.Instance.GetComponent<UnityEngine.AudioSource>().Stop();
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuOrchestra, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		yield return new UnityEngine.WaitForSeconds(0.45f);
		UnityEngine.Object.Instantiate(this.circleTransObj, new UnityEngine.Vector3((float) 0, 124.3479f, (float) 0), UnityEngine.Quaternion.Euler((float) 0, (float) 0, (float) 0));
		yield return new UnityEngine.WaitForSeconds(0.7f);
		Globals.WhichSong = 5;
		UnityEngine.Application.LoadLevel("controlSelect");
	}
	
	/// <summary>
	/// Same sequence as OptionZero, with a player count of 4.
	/// </summary>
	public virtual System.Collections.IEnumerator OptionOne()
	{
		Globals.numberOfPlayers = 4;
		this.cursorGraphic.GetComponent<UnityEngine.Renderer>().enabled = false;
		this.cursorGraphicBlink.GetComponent<UnityEngine.Renderer>().enabled = true;
		musicHandler.Instance.GetComponent<UnityEngine.AudioSource>().Stop();
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuOrchestra, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		yield return new UnityEngine.WaitForSeconds(0.45f);
		UnityEngine.Object.Instantiate(this.circleTransObj, new UnityEngine.Vector3((float) 0, 124.3479f, (float) 0), UnityEngine.Quaternion.Euler((float) 0, (float) 0, (float) 0));
		yield return new UnityEngine.WaitForSeconds(0.7f);
		Globals.WhichSong = 5;
		UnityEngine.Application.LoadLevel("controlSelect");
	}
	
	/// <summary>
	/// Same sequence as OptionZero, with a player count of 6.
	/// </summary>
	public virtual System.Collections.IEnumerator OptionTwo()
	{
		Globals.numberOfPlayers = 6;
		this.cursorGraphic.GetComponent<UnityEngine.Renderer>().enabled = false;
		this.cursorGraphicBlink.GetComponent<UnityEngine.Renderer>().enabled = true;
		musicHandler.Instance.GetComponent<UnityEngine.AudioSource>().Stop();
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuOrchestra, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		yield return new UnityEngine.WaitForSeconds(0.45f);
		UnityEngine.Object.Instantiate(this.circleTransObj, new UnityEngine.Vector3((float) 0, 124.3479f, (float) 0), UnityEngine.Quaternion.Euler((float) 0, (float) 0, (float) 0));
		yield return new UnityEngine.WaitForSeconds(0.7f);
		Globals.WhichSong = 5;
		UnityEngine.Application.LoadLevel("controlSelect");
	}
	
	/// <summary>
	/// Shows the blink and plays the back clip. After 0.5 s it resets the previous cursor and gives
	/// the menu holder's localLerp a new target. After another 0.5 s it destroys this cursor's
	/// grandparent object, which removes this cursor with it.
	/// </summary>
	public virtual System.Collections.IEnumerator OptionThree()
	{
		this.cursorGraphic.GetComponent<UnityEngine.Renderer>().enabled = false;
		this.cursorGraphicBlink.GetComponent<UnityEngine.Renderer>().enabled = true;
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuBack, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		yield return new UnityEngine.WaitForSeconds(0.5f);
		mainMenuCursor prevCursorScript = ((mainMenuCursor)this.prevCursorObj.GetComponent(typeof(mainMenuCursor)));
		prevCursorScript.resetObj();
		((localLerp)this.menuHolderObj.GetComponent(typeof(localLerp))).newLocalPos = new UnityEngine.Vector3(3.685667E-06f, -42.15896f, -6.198261E-06f);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		// Needs a parent and a grandparent to exist, or this line throws.
		UnityEngine.Object.Destroy(this.transform.parent.transform.parent.gameObject);
	}
	
	/// <summary>
	/// Same return as OptionThree, but it waits only 0.2 s before resetting, and the cursor graphic
	/// is hidden with no blink shown.
	/// </summary>
	public virtual System.Collections.IEnumerator OptionThreeLeft()
	{
		UnityEngine.AudioSource.PlayClipAtPoint(this.menuBack, UnityEngine.Vector3.zero, SfxManager.GetSoundVolume());
		yield return new UnityEngine.WaitForSeconds(0.2f);
		this.cursorGraphic.GetComponent<UnityEngine.Renderer>().enabled = false;
		mainMenuCursor prevCursorScript = ((mainMenuCursor)this.prevCursorObj.GetComponent(typeof(mainMenuCursor)));
		prevCursorScript.resetObj();
		((localLerp)this.menuHolderObj.GetComponent(typeof(localLerp))).newLocalPos = new UnityEngine.Vector3(3.685667E-06f, -42.15896f, -6.198261E-06f);
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.Object.Destroy(this.transform.parent.transform.parent.gameObject);
	}
}
