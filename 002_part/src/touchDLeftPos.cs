/*
 * Slides a touchdown banner relative to a screen edge. OnEnable resets counters and text placement
 * and tells each colour script which team it shows. If a level with a topWall exists,
 * ResetPosition scales the banner to the level depth and parks it at edge plus borderMod. Update,
 * in unscaled time, lerps x toward edge plus borderMod2 for 2 s and back toward edge plus
 * borderMod afterwards; SlideOut jumps to that second phase.
 */
using UnityEngine;

[System.Serializable]
public class touchDLeftPos : MonoBehaviour
{
	private float counter;
	/// <summary>
	/// Edge offsets in world units: borderMod is the parking and second-phase offset, borderMod2
	/// the first-phase target. ResetPosition scales both by level depth and negates them for the
	/// left team.
	/// </summary>
	private float borderMod = -13;
	private float borderMod2 = 13;
	private Vector3 myInitialScale;
	private Transform topWallObj;
	private float initialBorderMod;
	private float initialBorderMod2;
	private float dist;
	private float leftBorder;
	private float rightBorder;
	private float move1;
	private float move2;
	
	public bool forLeftTeam;
	
	public colorScript[] colorScriptsToFlop;
	
	public TextMesh text; //for "TOUCHDOWN!"
	public TextMesh nameText; //OPTIONAL. for player name.
	public GameObject nameFrame;
	
	private Vector3 myTextInitialScale;
	private Vector3 myTextInitialLocalPosition;
	
	private Vector3 myNameTextInitialScale;
	private Vector3 myNameTextInitialLocalPosition;
	
	public bool trivialMessage;

	
	
	public virtual void Awake ()
	{
		myInitialScale = transform.localScale;
		myTextInitialScale = text.transform.localScale;
		myTextInitialLocalPosition = text.transform.localPosition;
		
		// nameText is optional; its initial transform is captured only when it is assigned.
		if(nameText)
		{
			myNameTextInitialScale = nameText.transform.localScale;
			myNameTextInitialLocalPosition = nameText.transform.localPosition;
		}
		
		initialBorderMod = borderMod;
		initialBorderMod2 = borderMod2;
	}
	
	public virtual void OnEnable ()
	{
		counter = 0;
		move1 = 0;
		move2 = 0;
		trivialMessage = false;
		text.transform.localScale = myTextInitialScale;
		text.transform.localPosition = myTextInitialLocalPosition;
		
		if(nameText)
		{
			nameText.transform.localScale = myNameTextInitialScale;
			nameText.transform.localPosition = myNameTextInitialLocalPosition;
		}
		
		//set colors (lets each color know what team they are on)
		foreach(colorScript colorScript in this.colorScriptsToFlop)
		{
			// PlayerOne and PlayerTwo are always set opposite each other by team.
			colorScript.PlayerOne = forLeftTeam;
			colorScript.PlayerTwo = !forLeftTeam;
		}
		
		GameObject levelObj = GameObject.Find("levelObj");
		// Without a levelObj or topWall, ResetPosition is skipped and the banner keeps its last
		// transform.
		if(levelObj)
		{
			topWallObj = levelObj.transform.FindChild("topWall");
			if(topWallObj)
				ResetPosition();
		}
	}
	
	public virtual void ResetPosition ()
	{
		// A topWall at z = -19 gives factor 1 and banner z -20.88074; at -38 the factor is 2, so
		// scale doubles and z becomes about -41.76.
		transform.localScale = myInitialScale * (topWallObj.transform.position.z/-19);
		float neg1 = -20.88074f *(topWallObj.transform.position.z/-19);
		transform.position = new Vector3(transform.position.x, transform.position.y, neg1);
		transform.position = new Vector3(transform.position.x, 6, transform.position.z);
		
		// Recomputed from the initial values each call, so negating them for the left team cannot
		// compound across re-enables.
		borderMod = initialBorderMod * (topWallObj.transform.position.z/-19);
		borderMod2 = initialBorderMod2 * (topWallObj.transform.position.z/-19);
		
		// Edges are read through the main camera at viewport x 0 and 1; only their world x is
		// used.
		dist = (transform.position - Camera.main.transform.position).y;
	    leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, dist, 0)).x; //get position of "left" and "right"
	    rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, dist, 0)).x;
		
		//this is the default spawn position when sliding right
		transform.position = new Vector3(rightBorder + borderMod, transform.position.y, transform.position.z);
		
		if(forLeftTeam)
		{
			borderMod *= -1;
			borderMod2 *= -1;
			
			//this is the default spawn position when sliding left
			transform.position = new Vector3(leftBorder + borderMod, transform.position.y, transform.position.z);
		}
	}
	
	public virtual void Update ()
	{
		// Frozen while the game is paused, except in online play.
		if(Globals.GamePaused!=0 && !Globals.UnetMultiplayer)
			return;
		
		float delta = Time.unscaledDeltaTime;
		//normal increment
		counter += delta;
		
		// move1 is the lerp fraction from the current position, growing 1.2 per second, so the
		// banner closes in faster each frame and reaches the target at about 0.83 s.
		move1 +=  1.2f * delta;
		
		// move2 starts growing only at 2 s; at 0.75 per second it reaches 1 at about 3.33 s.
		if(counter >= 2)
			move2 +=  0.75f * delta;
		
		// Move our position a step closer to the target.
		
		dist = (transform.position - Camera.main.transform.position).y;
	    leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0, dist, 0)).x; //get position of "left" and "right"
	    rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1, dist, 0)).x;
		
		
		// Edges are recomputed every frame, so the banner follows a moving or resizing camera.
		if(!forLeftTeam)
		{
			if(counter < 2)
			{
		    	float newPosX = Mathf.Lerp(transform.position.x, rightBorder + borderMod2, move1);
				transform.position = new Vector3(newPosX, transform.position.y, transform.position.z);
			}
		    else
			{
				float newPosX = Mathf.Lerp(transform.position.x, rightBorder + borderMod, move2);
				transform.position = new Vector3(newPosX, transform.position.y, transform.position.z);
			}
		}
		
		if(forLeftTeam)
		{
			if(counter < 2)
			{
		    	float newPosX = Mathf.Lerp(transform.position.x, leftBorder + borderMod2, move1);
				transform.position = new Vector3(newPosX, transform.position.y, transform.position.z);
			}
		    else
			{
				float newPosX = Mathf.Lerp(transform.position.x, leftBorder + borderMod, move2);
				transform.position = new Vector3(newPosX, transform.position.y, transform.position.z);
			}
		}
	}
	
	/// <summary>
	/// Raising counter to 3 switches Update to the second phase and starts move2; a counter already
	/// past 3 is left alone.
	/// </summary>
	public virtual void SlideOut ()
	{
		//forcibly start the out animation
		if(counter < 3)
			counter = 3;
	}
}
