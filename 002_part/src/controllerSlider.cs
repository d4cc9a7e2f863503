/*
 * Lets one player join a team on the ship-select screen by moving the horizontal stick. The object
 * slides sideways from its start position, and holding it far enough lets a side circle fill; once
 * that circle's alpha passes 9, EndStuff commits the player. Joining and leaving both change
 * shared Globals state: per-player enabled and side flags, the team counts, the PlayerOrder join
 * positions and the captain lists. Start resets that state, and once a player has joined, pushing
 * the stick the other way calls CancelSelection, which undoes what EndStuff recorded.
 */
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class controllerSlider : MonoBehaviour
{
	public menuCursor cursor;
	public controlSelectMenuItem myMenuItem;
	public colorScript circleColorScript;
	public MeshRenderer numberRenderer;
	public Transform myOkObj;
	public colorScript myOkcolor;
	public colorScript myOkcolor2;
	public GameObject parentObj;
	public countdownHandler countDownScript;
	public octSegParent rightCircleScript;
	public octSegParent leftCircleScript;
	public octSegParent topCircleScript;
	/// <summary>
	/// Player number starting at 1; it is used as whichPlayer - 1 into the six-slot hold arrays and
	/// directly as the PlayerOrder index.
	/// </summary>
	public float whichPlayer = 1;
	
	public Vector3 originalPos;
	
	private float posAdder;
	private float posAdderY;
	
	private float keyXAxis;
	private float keyYAxis;
	
	/// <summary>
	/// Scales stick input in -1..1 to a world x offset of at most ±5.45.
	/// </summary>
	private float axisLimit= 5.45f;
	
	public bool leftSide = true;
	
	public initialsCollector initials;
	
	public GameObject leftInitialsPosition;
	public GameObject rightInitialsPosition;

  private bool prevSixPlayers;
	
	public virtual void Awake ()
	{
	  if (initials) initials.gameObject.SetActive(false);
	}

  public virtual void Start ()
	{
	  // Sized for six players; every slider's Start clears all shared selection state.
	  Globals.TempEnabledPlayersHold = new bool[6];
	  Globals.TempPlayersOnLeftHold = new bool[6];
	  Globals.captainListLeft = new Array();
	  Globals.captainListRight = new Array();
	  Globals.WhichSong = 3;
	  musicHandler.MusicRefresh = true;
	  Globals.ShipSelect = true;
	  originalPos = transform.position;
	  Globals.playerEnabled1 = false;
	  Globals.playerEnabled2 = false;
	  Globals.playerEnabled3 = false;
	  Globals.playerEnabled4 = false;
	  Globals.playerEnabled5 = false;
	  Globals.playerEnabled6 = false;
	}

  public virtual void Update ()
	{
	  prevSixPlayers = Globals.numberOfPlayers == 6;
	  // Last frame's offset, so a cancel needs the stick near center on the previous frame; e.g.
	  // 1.0 / 5.45 ≈ 0.18 passes the 0.3 threshold, but a held 5.45 gives 1.0 and does not.
	  float previousPosAdder = this.posAdder;
	  this.posAdder = InputWrapper.GetMoveHorizontal((int) whichPlayer) * axisLimit;
	  if (isEnabled())
	  {
	    leftCircleScript.canAdd = false;
	    leftCircleScript.alphaAmount = 0;
	    rightCircleScript.canAdd = false;
	    rightCircleScript.alphaAmount = 0;
	    // While the menu cursor targets another item, this slider ignores input.
	    if ((bool) cursor && cursor.targetItem != myMenuItem)
		    return;
	    Vector2 move = InputWrapper.GetMove((int) whichPlayer);
	    float threshold = 0.3f;
	    // Cancelling is allowed only while the countdown's canCountCounter is above 0.1.
	    if (countDownScript != null && countDownScript.canCountCounter > 0.1f && Mathf.Abs(previousPosAdder / axisLimit) <= threshold)
	    {
	      if (keyXAxis < 0 || move.x <= -threshold)
	      {
		      if (leftSide)
		      {
		        CancelSelection();
		        return;
		      }
	      }
	      if (keyXAxis > 0 || move.x >= threshold)
	      {
		      if (!leftSide)
		        CancelSelection();
	      }
	    }
	  }
	  else
	  {
	    if ((bool) cursor && cursor.targetItem != myMenuItem)
		    return;
	    // Outside six-player games, players 5 and 6 cannot move.
	    if (Globals.numberOfPlayers != 6 && (whichPlayer == 5 || whichPlayer == 6))
		    posAdder = 0;
	    posAdderY = InputWrapper.GetMoveVertical((int) whichPlayer) * axisLimit;
	    if (posAdder > axisLimit)
		    posAdder = axisLimit;
	    if (posAdder < -axisLimit)
		    posAdder = -axisLimit;
	    if (posAdderY > axisLimit)
		    posAdderY = axisLimit;
	    if (posAdderY < -axisLimit)
		    posAdderY = -axisLimit;
	    posAdderY = 0;
	    // Teams cap at 2 (3 in six-player games); a positive offset fills the left circle, so it
	    // is zeroed once the left team is full, and the same holds for negative offsets and the
	    // right team.
	    if (Globals.numberOfPlayers != 6)
	    {
	      if (posAdder > 0 && Globals.ShipSelectLeftTeam == 2)
		      posAdder = 0;
	      if (posAdder < 0 && Globals.ShipSelectRightTeam == 2)
		      posAdder = 0;
	    }
	    else
	    {
	      if (posAdder > 0 && Globals.ShipSelectLeftTeam == 3)
		      posAdder = 0;
	      if (posAdder < 0 && Globals.ShipSelectRightTeam == 3)
		      posAdder = 0;
	    }
	    Vector3 position = transform.position;
	    // Only x follows the stick; y and z keep their current values.
	    position.x = originalPos.x + posAdder;
	    transform.position = position;
	    // 1.8 is about a third of full deflection; dropping below it resets the alpha, so filling
	    // starts over.
	    if (posAdder > 1.8f)
	    {
	      leftCircleScript.canAdd = true;
	    }
	    else
	    {
	      leftCircleScript.canAdd = false;
	      leftCircleScript.alphaAmount = 0;
	    }
	    if (posAdder < -1.8f)
	    {
	      rightCircleScript.canAdd = true;
	    }
	    else
	    {
	      rightCircleScript.canAdd = false;
	      rightCircleScript.alphaAmount = 0;
	    }
	    // The circle's alpha grows elsewhere while canAdd is set; passing 9 commits the player to
	    // that side.
	    if (leftCircleScript.alphaAmount > 9 && !isEnabled())
	    {
	      leftSide = true;
	      EndStuff();
	    }
	    if (rightCircleScript.alphaAmount > 9 && !isEnabled())
	    {
	      leftSide = false;
	      EndStuff();
	    }
	    // The top circle commits using whatever side leftSide already holds.
	    if (topCircleScript != null && topCircleScript.alphaAmount > 9 && !isEnabled())
	      EndStuff();
	  }
	}

  /// <summary>
  /// Linear search using the runtime's equality operator; returns the first matching index, or -1
  /// when absent.
  /// </summary>
  public static int IndexOf(Array array, object value)
	{
	  for (int index = 0; index < array.length; ++index)
	  {
	    if (RuntimeServices.EqualityOperator(value, array[index]))
	      return index;
	  }
	  return -1;
	}

  public virtual void AddToCaptainOrder (int playerNumber, bool left)
	{
	  // Removing first means a player appears at most once, at the end of one list, so list order
	  // follows joining order.
	  RemoveFromCaptainOrder(playerNumber);
	  if (left)
	  {
	    Globals.captainListLeft.Add(playerNumber);
	  }
	  else
	  {
	    Globals.captainListRight.Add(playerNumber);
	  }
	}

  public virtual void RemoveFromCaptainOrder (int playerNumber)
	{
	  RemoveFromArray(Globals.captainListLeft, playerNumber);
	  RemoveFromArray(Globals.captainListRight, playerNumber);
	}

  /// <summary>
  /// Removes only the first occurrence and does nothing when the value is absent.
  /// </summary>
  public virtual void RemoveFromArray (Array array, object value)
  {
    int index = IndexOf(array, value);
    if (index == -1)
      return;
    array.RemoveAt(index);
  }

  public virtual void CancelSelection ()
	{
	  myOkcolor.myAlphaOverride = 0;
	  myOkcolor2.myAlphaOverride = 0;
	  Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1)] = false;
	  RemoveFromCaptainOrder((int) whichPlayer);
	  leftCircleScript.canAdd = false;
	  leftCircleScript.alphaAmount = 0;
	  rightCircleScript.canAdd = false;
	  rightCircleScript.alphaAmount = 0;
	  if (leftSide)
	  {
	    -- Globals.ShipSelectLeftTeam;
	    // PlayerOrder.x is the join position within a team (0 means unassigned) and y is the side
	    // (0 left, 1 right). Teammates that joined after the leaving player on the same side move
	    // down by one to fill the gap.
	    float leavingPos = Globals.PlayerOrder[(int) whichPlayer].x;
	    Globals.PlayerOrder[(int) whichPlayer].x = 0.0f;
	    // For example, left players at positions 1, 2 and 3: when 1 leaves, the others become 1
	    // and 2; the loop covers player numbers 1 through 6.
	    for (int index2 = 1; index2 < 7; ++index2)
	    {
	      if (Globals.PlayerOrder[index2].x > leavingPos && Globals.PlayerOrder[index2].y == 0.0f)
		      Globals.PlayerOrder[index2].x = Globals.PlayerOrder[index2].x - 1;
	    }
	  }
	  else
	  {
	    // Same as the left branch, but for side 1 and the right team count.
	    -- Globals.ShipSelectRightTeam;
	    float leavingPos = Globals.PlayerOrder[(int) whichPlayer].x;
	    Globals.PlayerOrder[(int) whichPlayer].x = 0.0f;
	    for (int index2 = 1; index2 < 7; ++index2)
	    {
	      if (Globals.PlayerOrder[index2].x > leavingPos && Globals.PlayerOrder[index2].y == 1.0f)
		      Globals.PlayerOrder[index2].x = Globals.PlayerOrder[index2].x - 1;
	    }
	  }
	  circleColorScript.gameObject.GetComponent<Renderer>().enabled = true;
	  numberRenderer.enabled = true;
	  // Any running countdown stops because a team just lost a member.
	  countDownScript.cancelCount();
	}

  public virtual bool isEnabled ()
  {
    return Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1)];
  }

  public virtual void EndStuff ()
	{
	  myOkcolor.myAlphaOverride = 1;
	  myOkcolor2.myAlphaOverride = 1;
	  // The OK marker is placed on the slider and anchored there.
	  myOkObj.position = transform.position;
	  ((okMover) myOkObj.GetComponent(typeof (okMover))).setAnchorPosition();
	  // On the right side only the second OK color stays visible.
	  if (!leftSide)
	    myOkcolor.myAlphaOverride = 0;
	  if (leftSide)
	  {
	    ++ Globals.ShipSelectLeftTeam;
	    // The join position is the new team count; for example, the second left joiner gets x = 2,
	    // which is the numbering CancelSelection closes gaps in.
	    Globals.PlayerOrder[(int) whichPlayer].x = Globals.ShipSelectLeftTeam;
	    Globals.PlayerOrder[(int) whichPlayer].y = 0.0f;
	  }
	  else
	  {
	    ++ Globals.ShipSelectRightTeam;
	    Globals.PlayerOrder[(int) whichPlayer].x = Globals.ShipSelectRightTeam;
	    Globals.PlayerOrder[(int) whichPlayer].y = 1f;
	  }
	  Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1)] = true;
	  Globals.TempPlayersOnLeftHold[(int) (whichPlayer - 1)] = leftSide;
	  AddToCaptainOrder((int) whichPlayer, leftSide);
	  circleColorScript.gameObject.GetComponent<Renderer>().enabled = false;
	  numberRenderer.enabled = false;
	  // Only player 1 moves the shared menu cursor on.
	  if ((bool) cursor && whichPlayer == 1)
	  {
	    cursor.goDown();
	    cursor.clearHoldTimes();
	  }
	  // Initials entry is optional and is placed on the chosen side.
	  if (!initials)
	    return;
	  initials.gameObject.SetActive(true);
	  if (leftSide)
	    initials.transform.position = leftInitialsPosition.transform.position;
	  else
	    initials.transform.position = rightInitialsPosition.transform.position;
	}

  public virtual bool readyToCount ()
	{
	  bool flag;
	  // Needs at least 2 per team, or 3 per team with six players; for example, 2 and 3 in a
	  // six-player game returns false.
	  if (Globals.ShipSelectLeftTeam > 1 && Globals.ShipSelectRightTeam > 1 && Globals.numberOfPlayers != 6)
	  {
	    flag = true;
	  }
	  else
	  {
	    flag = Globals.ShipSelectLeftTeam > 2 && Globals.ShipSelectRightTeam > 2 && Globals.numberOfPlayers == 6;
	  }
	  return flag;
	}
}
