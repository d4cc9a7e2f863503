/*
 * Runs the pause-menu cursor for the player stored in Globals.GamePaused, with -1 taking input
 * from every player. Vertical input steps currentPos through positionObjs with wrap-around.
 * Horizontal input or a shoot release changes the setting on the current row, and LateUpdate eases
 * the cursor toward that row's object. Shoot on row 0 starts a resume animation in Selects that
 * slides the menu away and destroys it after one unscaled second. Shoot on row 6 opens the confirm
 * menu and disables this component.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class cursorPaused : MonoBehaviour
{
	public trackSelector musicSelectionScript;
	public musicEnableOption musicToggleScript;
	public soundEnableOption soundEnableScript;	
	public markersEnable markersEnableScript;
	public vibrationEnableOption vibrationEnableScript;

	public TextMesh musicDisplay;
	public TextMesh colorDisplayMesh;
	public int whichPlayer = 1;
	public Vector3[] positions = new Vector3[4];
	/// <summary>
	/// Rows by index: 0 resume, 1 sound, 2 music, 3 markers, 4 track, 5 color, 6 quit; index 6 is
	/// read, so the assigned array needs seven entries.
	/// </summary>
	public Transform[] positionObjs = new Transform[6];
	
	public Transform swipeInObj;
	
	public Vector3 offset = new Vector3(0,5,10);
	
	private int currentPos = 0;
	private bool canMove = true;
	
	private bool selectedDetails = false;
	private float selectDetailsCount = 0;
	
	private bool selectedResume = false;
	private float selectedResumeCount = 0;
	
	private bool selectedExit = false;
	private float selectedExitCount = 0;
	
	/// <summary>
	/// Set for one InputAmounts call and cleared at its end.
	/// </summary>
	private bool wentLeft;
	private bool wentRight;

	private AudioClip menuSelect;
	private AudioClip menuBack;
	private AudioClip menuUpDown;
	private AudioClip pauseSound;
	
	private Vector3 secondPos;
	
	private bool canMakeSwipe = true;
	
	public Transform confirmMenu;
	
	public Transform bgmObj;
	public Transform colorsObj;
	public Transform quitObj;
	public Transform holderObj;
	public Vector3 quitObjOffset;
	
	/// <summary>
	/// Restores the pause only offline; in UNet multiplayer scaled time keeps running after the
	/// clip.
	/// </summary>
	public void PlayClip (AudioClip clipToPlay) {
		Time.timeScale = 1;
		AudioSource.PlayClipAtPoint(clipToPlay, Vector3.zero, SfxManager.GetSoundVolume());
		
		if (!Globals.UnetMultiplayer)
			Time.timeScale = 0;
	}
	
	public void Start ()
	{
		whichPlayer = Globals.GamePaused; 
		
		menuSelect = SfxManager.Instance().menuSelect;
		menuBack = SfxManager.Instance().menuBack;
		menuUpDown = SfxManager.Instance().menuUpDown;
		pauseSound = SfxManager.Instance().pause;
		
		// The resume animation slides the parent toward this point, 300 units along z.
		secondPos = transform.position + new Vector3(0,0,300);
		
		PlayClip(pauseSound); 
				
		positions[0] = transform.position;
		for (int i = 1; i < positions.Length; i++) 
		{
			positions[i] = positions[i-1] + offset;
		}
		
		if (Globals.ChallengeMode)
		{
			// Challenge mode puts quit where the track row was and shrinks the music and color
			// rows to zero scale.
			positionObjs[6].transform.position = positionObjs[4].transform.position;
			
			quitObj.transform.position = bgmObj.transform.position + quitObjOffset;
			
			bgmObj.transform.localScale = Vector3.zero;
			colorsObj.transform.localScale = Vector3.zero;
			
			holderObj.transform.localPosition = new Vector3(0.5290661f,0,3.702797f);
		}
	}
	
	public void Update ()
	{
		// Freezes both input and the resume animation while the controller dialog is open.
		if( ControllerDisconnectedNotification.DialogOpen ) {
			return;
		}
		if (!selectedResume)
			InputAmounts(); 
		Selects();
	}	
	
	public void LateUpdate ()
	{
		transform.position = Vector3.Lerp(transform.position, positionObjs[currentPos].transform.position, 20 * Time.unscaledDeltaTime);
			Vector3 localPos = transform.localPosition;
			// Keeps the cursor on its parent's local y = 0 plane whatever height the target has.
			localPos.y = 0;
			transform.localPosition = localPos; 
	}
	
	public void OnDisable()
	{
		// Also runs when row 6 disables this component and when the menu is destroyed, so settings
		// save on both paths.
		colorSchemeSet.SaveColor();
		
		VideoballPrefs.Save();
		DebugText.Instance.Text("saving preferences...");
	}

	public void InputAmounts ()
	{
		float moveH = 0;
		float moveV = 0;

		bool pressedShoot = false;
		if (whichPlayer != -1)
		{
			moveH = InputWrapper.GetMoveHorizontal(whichPlayer);
			moveV = InputWrapper.GetMoveVertical(whichPlayer);
		}
		else
		{
			moveH = InputWrapper.GetMoveHorizontalAllPlayers();
			moveV = InputWrapper.GetMoveVerticalAllPlayers();
		}


		if (moveH > 0.7f && canMove)
		{
			// Positive horizontal input counts as left and negative as right.
			wentLeft = true;
			canMove = false; 
			PlayClip(menuUpDown); 
		}
		if (moveH < -0.7f && canMove)
		{
			wentRight = true;
			canMove = false; 
			PlayClip(menuUpDown); 
		}	

		if (whichPlayer != -1)
		{
			if (InputWrapper.GetButtonUp("Shoot", whichPlayer)) 
			{
				pressedShoot = true;
				PlayClip(menuUpDown); 
			}
		}
		else if (InputWrapper.GetButtonUpAnyPlayer("Shoot")) 
		{
			pressedShoot = true;
			PlayClip(menuUpDown); 
		}

		if (moveV > 0.7f && canMove)
		{
			currentPos++;
			
			if (Globals.ChallengeMode)
			{
				// Challenge mode skips the hidden rows: going down from 3 lands on 6, and going up
				// from 6 lands on 3.
				if (currentPos == 4 || currentPos == 5)
					currentPos = 6;
			}
			
			canMove = false;
			PlayClip(menuUpDown); 
		}
		if (moveV < -0.7f && canMove)
		{
			currentPos--;
			
			if (Globals.ChallengeMode)
			{
				if (currentPos == 4 || currentPos == 5)
					currentPos = 3;
			}
			
			canMove = false;
			PlayClip(menuUpDown); 
		}
		
		// With seven entries, stepping past 6 wraps to 0, and stepping below 0 wraps to 6.
		if (currentPos > positionObjs.Length - 1)
			currentPos = 0;
		if (currentPos < 0)
			currentPos = positionObjs.Length - 1;
				
		if (moveV < 0.7f && moveV > -0.7f && moveH < 0.7f && moveH > -0.7f)
			canMove = true;

		// Shoot acts as a horizontal move on the toggle rows, and as right on rows 4 and 5.
		bool wentHorizontal = (wentRight || wentLeft || pressedShoot);
		if (currentPos == 1)
		{	
			if (wentHorizontal)
			{
				soundEnableScript.Toggle ();
				PlayClip(menuUpDown); 
			}
		}

		if (currentPos == 2)
		{	
			if (wentHorizontal)
				musicToggleScript.Toggle ();
		}
		
		if (currentPos == 3)
		{
			if (wentHorizontal)
				markersEnableScript.Toggle ();
		}
		
		if (currentPos == 4)
		{	
				if (wentRight || pressedShoot) 
					musicSelectionScript.Next (); 
				else if (wentLeft) 
					musicSelectionScript.Previous ();
		}
		if (currentPos == 5)
		{			
			if (wentRight || pressedShoot)
				globalColors.NextColor ();
			if (wentLeft)
				globalColors.PreviousColor ();
		}
		
		if (pressedShoot)
		{
			if (currentPos == 0)
			{	
				
				selectedResume = true;
						
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = false;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = true;
				
				// Plays directly, so Time.timeScale is not raised for this clip.
				AudioSource.PlayClipAtPoint(menuBack, Vector3.zero, SfxManager.GetSoundVolume()); 
			}
			
			if (currentPos == 6)
			{
				// Disabling this component stops Update, so only the confirm menu reads input.
				confirmMenu.gameObject.SetActive(true);
				
				(this.gameObject.transform.GetComponent(typeof(cursorPaused)) as cursorPaused).enabled = false;
			}
		}
		
		wentRight = false;
		wentLeft = false;
		
		// Shows "?" only while the color is random.
		if (!globalColors.IsRandom())
			colorDisplayMesh.text = string.Empty;
		else
			colorDisplayMesh.text = "?";	
		
	}
	
	public void Selects ()
	{			
		float time = Time.unscaledDeltaTime; 
		// Also runs when the match timer ends, so the menu closes itself.
		if (selectedResume || timerScript.Instance.Ending())
		{
			canMove = false;
			
			selectedResumeCount += 1 * time;
			if (selectedResumeCount > 0.35f)
				transform.parent.transform.position = Vector3.Lerp(transform.parent.transform.position, secondPos, 3.5f * time);
			if (selectedResumeCount > 1)
			{
				Time.timeScale = 1;
				Globals.GamePaused = 0;
				
				InitialsMarkerManager.ShowMarkers(2);
				
				// Destroy takes effect at the end of the frame, so the counter never needs
				// resetting.
				Destroy(transform.parent.gameObject);
			}
		}
		
		if (selectedDetails)
		{
			canMove = false;
			selectDetailsCount += 1 * time;
			if (selectDetailsCount > 0.7f)
			{
				transform.Find("planeVertexGrab/Plane").GetComponent<Renderer>().enabled = true;
				transform.Find("planeVertexGrab/playeBlink").GetComponent<Renderer>().enabled = false;
				selectDetailsCount = 0;
				selectedDetails = false; 
				
				currentPos = 0;
			}
		}
		
		if (selectedExit)
		{	
			canMove = false;
			selectedExitCount += 1 * time;
			
			Globals.RestartKillStuff = true;
			
			// Spawns the swipe once, 0.35 s into the exit sequence.
			if (selectedExitCount > 0.35f && canMakeSwipe)
			{
				canMakeSwipe = false;
				Instantiate(swipeInObj, new Vector3(0,130,0), Quaternion.Euler(0,0,0));
			}
			if (selectedExitCount > 1)
			{
				selectedExitCount = 0;
				Time.timeScale = 0;
				
				timerScript.madeSplash = false;
				timerScript.forceEnd = false;
				
				Globals.GameEnd = false;
								
				displayScores.P1Score = 0;
				displayScores.P2Score = 0;
				Globals.CanMakeGameScreen = true;

				Globals.RestartKillStuff = false;	
				
				Globals.playerEnabled1 = false;
				Globals.playerEnabled2 = false;
				Globals.playerEnabled3 = false;
				Globals.playerEnabled4 = false;
				Globals.playerEnabled5 = false;
				Globals.playerEnabled6 = false;
				
				Globals.ShipSelect = true;
				Globals.GamePaused = 0;
				
				// Destroy is deferred, so the globals and the level load below still run.
				Destroy(transform.parent.gameObject);
				
				Globals.ChallengeMode = false;
				
				Application.LoadLevel("sceneOne"); 
			}
		}
	}
}
