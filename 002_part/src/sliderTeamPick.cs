/*
 * Lets one player join the left or right team on a team-pick screen by holding a horizontal input,
 * and leave it again. Start clears the shared Globals team state and Update then runs each frame:
 * while the player is unassigned it slides this object with the input, and after a long enough
 * hold it calls EndStuff. Once the player is assigned, Update watches for a push back and calls
 * CancelSelection. EndStuff and CancelSelection keep the team counts, the per-player PlayerOrder
 * slots and the captain lists consistent with each other, and readyToCount reads those counts.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class sliderTeamPick : MonoBehaviour
{
	public virtual void Awake()
	{
		// The initials object stays hidden until EndStuff shows it at the chosen side's position.
		if (initials) initials.gameObject.SetActiveRecursively(false);
	}

	public sliderTeamPick()
	{
		whichPlayer = 1f;
		// Raw input is multiplied by axisLimit, so a full push gives an offset of 5.45, and the
		// clamps in Update use the same bound.
		axisLimit = 5.45f;
		leftSide = true;
	}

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

	public float whichPlayer;

	public Vector3 originalPos;

	private float posAdder;

	private float posAdderY;

	private float keyXAxis;

	private float keyYAxis;

	private float axisLimit;

	public bool leftSide;

	public initialsCollector initials;

	public GameObject leftInitialsPosition;

	public GameObject rightInitialsPosition;

	private bool prevSixPlayers;

	public pgramsMover pgramsScript;

	public menuActive menuActiveScript;

	public menuActive menuActiveReady;

	public Transform mainCircle;

	public Transform circle1;

	public Transform circle2;

	public Transform blinkerLeft;

	public Transform blinkerRight;

	public Transform pgramTopLeft;

	public Transform pgramTopRight;

	public Transform pgramTopLeftA;

	public Transform pgramTopRightA;

	private float blinkCount;

	private bool blinking;

	private float posAdderLeft;

	private float posAdderRight;

	public virtual void Start()
	{
		// Both arrays are indexed by whichPlayer - 1, so whichPlayer must be 1 to 6.
		Globals.TempEnabledPlayersHold = new bool[6];
		Globals.TempPlayersOnLeftHold = new bool[6];
		Globals.captainListLeft = new Array();
		Globals.captainListRight = new Array();
		Globals.WhichSong = 3;
		musicHandler.MusicRefresh = true;
		Globals.ShipSelect = true;
		// Update places the object relative to this start position each frame.
		originalPos = transform.position;
		Globals.playerEnabled1 = false;
		Globals.playerEnabled2 = false;
		Globals.playerEnabled3 = false;
		Globals.playerEnabled4 = false;
		Globals.playerEnabled5 = false;
		Globals.playerEnabled6 = false;
	}

	public virtual void Update()
	{
		var num = Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1f)];
		prevSixPlayers = Globals.numberOfPlayers == 6;
		// Keeps last frame's offset before it is overwritten, so the cancel check below can tell
		// whether the stick had come back near centre.
		var num3 = posAdder;
		posAdder = InputWrapper.GetMoveHorizontal((int) whichPlayer)*axisLimit;
		if (num)
		{
			if (blinking)
			{
				// Blinking grows by 0.7 per second, so the blinker turns off after about 1.43
				// seconds.
				blinkCount = blinkCount + 0.7f*Time.deltaTime;
				if (blinkCount > 1f)
				{
					blinkCount = 0;
					blinkerRight.GetComponent<Renderer>().enabled = false;
					blinkerLeft.GetComponent<Renderer>().enabled = false;
					blinking = false;
				}
			}

			var vector = InputWrapper.GetMove((int) whichPlayer);
			var num4 = 0.3f;
			// Cancelling needs last frame's input within ±0.3 of centre followed by a push of at
			// least 0.3. A held push therefore cannot cancel straight after joining; the stick has
			// to come back to centre first.
			if (Mathf.Abs(num3/axisLimit) <= num4)
			{
				var flag = keyXAxis < 0 || vector.x <= -num4;
				var flag2 = keyXAxis > 0 || vector.x >= num4;
				if (flag && leftSide && !menuActiveScript.isActive)
				{
					CancelSelection();
				}
				else if (flag2 && !leftSide && !menuActiveScript.isActive)
				{
					CancelSelection();
				}
			}
		}
		else
		{
			// When a menu cursor exists and points at another item, this slider ignores input.
			if ((bool) cursor && cursor.targetItem != myMenuItem)
			{
				return;
			}

			if (Globals.numberOfPlayers != 6)
			{
				// With fewer than six players, players 5 and 6 cannot move.
				if (whichPlayer == 5f || whichPlayer == 6f)
				{
					posAdder = 0;
				}
			}

			posAdderY = InputWrapper.GetMoveVertical((int) whichPlayer)*axisLimit;
			if (posAdder > axisLimit)
			{
				posAdder = axisLimit;
			}

			if (posAdder < -axisLimit)
			{
				posAdder = -axisLimit;
			}

			if (posAdderY > axisLimit)
			{
				posAdderY = axisLimit;
			}

			if (posAdderY < -axisLimit)
			{
				posAdderY = -axisLimit;
			}

			posAdderY = 0;
			if (Globals.numberOfPlayers != 6)
			{
				// The team caps are 2 per side with fewer than six players and 3 per side with
				// six. A positive push is blocked once the left team is full, and a negative push
				// once the right team is full.
				if (posAdder > 0 && Globals.ShipSelectLeftTeam == 2)
				{
					posAdder = 0;
				}

				if (posAdder < 0 && Globals.ShipSelectRightTeam == 2)
				{
					posAdder = 0;
				}
			}
			else
			{
				if (posAdder > 0 && Globals.ShipSelectLeftTeam == 3)
				{
					posAdder = 0;
				}

				if (posAdder < 0 && Globals.ShipSelectRightTeam == 3)
				{
					posAdder = 0;
				}
			}

			// The offset is scaled by 6.3, so a full push of 5.45 moves the object 34.335 units.
			// An offset inside ±0.6 snaps back to the start x, giving a dead zone.
			var num5 = originalPos.x + posAdder*6.3f;
			var vector4 = transform.position;
			vector4.x = num5;
			transform.position = vector4;
			if (posAdder < 0.6f && posAdder > -0.6f)
			{
				var num7 = originalPos.x;
				var position = transform.position;
				position.x = num7;
				transform.position = position;
			}

			// Each timer counts up only while the offset stays past ±3 and resets to 0 as soon as
			// it drops back.
			if (posAdder > 3)
			{
				pgramsScript.moveRight = true;
				posAdderLeft = posAdderLeft + 1*Time.deltaTime;
			}
			else
			{
				pgramsScript.moveRight = false;
				posAdderLeft = 0;
			}

			if (posAdder < -3)
			{
				pgramsScript.moveLeft = true;
				posAdderRight = posAdderRight + 1*Time.deltaTime;
			}
			else
			{
				pgramsScript.moveLeft = false;
				posAdderRight = 0;
			}

			// An offset held above 3 for more than 1.2 seconds joins the left team, and one held
			// below -3 joins the right team.
			if ((posAdderLeft > 1.2f) && !num)
			{
				leftSide = true;
				blinkerLeft.GetComponent<Renderer>().enabled = true;
				blinking = true;
				mainCircle.GetComponent<Renderer>().enabled = false;
				circle1.GetComponent<Renderer>().enabled = true;
				pgramTopLeft.GetComponent<Renderer>().enabled = true;
				pgramTopLeftA.GetComponent<Renderer>().enabled = false;
				EndStuff();
			}

			if ((posAdderRight > 1.2f) && !num)
			{
				leftSide = false;
				blinkerRight.GetComponent<Renderer>().enabled = true;
				blinking = true;
				mainCircle.GetComponent<Renderer>().enabled = false;
				circle2.GetComponent<Renderer>().enabled = true;
				pgramTopRight.GetComponent<Renderer>().enabled = true;
				pgramTopRightA.GetComponent<Renderer>().enabled = false;
				EndStuff();
			}
		}
	}

	public static int IndexOf(Array array, object value)
	{
		// Compares with the Boo runtime's equality, so boxed ints match by value. Returns the
		// first matching index, or -1 when there is none.
		for (var i = 0; i < array.length; i++)
		{
			if (RuntimeServices.EqualityOperator(value, array[i]))
			{
				return i;
			}
		}

		return -1;
	}

	public virtual void AddToCaptainOrder(int playerNumber, bool left)
	{
		// Removing first keeps a player in at most one list and at most once, always at the end of
		// that list.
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

	public virtual void RemoveFromCaptainOrder(int playerNumber)
	{
		RemoveFromArray(Globals.captainListLeft, playerNumber);
		RemoveFromArray(Globals.captainListRight, playerNumber);
	}

	public virtual void RemoveFromArray(Array array, object value)
	{
		// Removes only the first match, and does nothing when the value is absent.
		var index = IndexOf(array, value);
		if (index != -1)
		{
			array.RemoveAt(index);
		}
	}

	public virtual void CancelSelection()
	{
		menuActiveReady.isActive = false;
		menuActiveScript.isActive = false;
		mainCircle.GetComponent<Renderer>().enabled = true;
		circle1.GetComponent<Renderer>().enabled = false;
		circle2.GetComponent<Renderer>().enabled = false;
		if (pgramTopLeft)
		{
			pgramTopLeft.GetComponent<Renderer>().enabled = false;
		}

		pgramTopRight.GetComponent<Renderer>().enabled = false;
		pgramTopLeftA.GetComponent<Renderer>().enabled = true;
		pgramTopRightA.GetComponent<Renderer>().enabled = true;
		blinkCount = 0;
		blinkerRight.GetComponent<Renderer>().enabled = false;
		blinkerLeft.GetComponent<Renderer>().enabled = false;
		blinking = false;
		// Reverses EndStuff: the player is unmarked, leaves the captain lists, and the team count
		// drops by one.
		Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1f)] = false;
		RemoveFromCaptainOrder((int) whichPlayer);
		if (leftSide)
		{
			Globals.ShipSelectLeftTeam = Globals.ShipSelectLeftTeam - 1;
			// PlayerOrder[n].x is the player's 1-based join position within the team and y is the
			// team, 0 for left and 1 for right. For example, if left players hold positions 1, 2
			// and 3 and the first one cancels, the other two become 1 and 2.
			var leftPos = Globals.PlayerOrder[(int) whichPlayer].x;
			Globals.PlayerOrder[(int) whichPlayer].x = 0f;
			for (var i = 1; i <= 6; i++)
			{
				// Slots at position 0 or at or below this player's old position are left as they are;
				// every left-team slot that joined later moves down one.
				var flag1 = Globals.PlayerOrder[i].x != 0 && Globals.PlayerOrder[i].x > leftPos;
				if (flag1)
				{
					flag1 = Globals.PlayerOrder[i].y == 0f;
				}
				if (flag1)
				{
					Globals.PlayerOrder[i].x = Globals.PlayerOrder[i].x - 1f;
				}
			}
		}
		else
		{
			Globals.ShipSelectRightTeam = Globals.ShipSelectRightTeam - 1;
			var rightPos = Globals.PlayerOrder[(int) whichPlayer].x;
			Globals.PlayerOrder[(int) whichPlayer].x = 0f;
			for (var j = 1; j <= 6; j++)
			{
				// Same shift as on the left side, but only for right-team slots (y == 1).
				var flag2 = Globals.PlayerOrder[j].x != 0 && Globals.PlayerOrder[j].x > rightPos;
				if (flag2)
				{
					flag2 = Globals.PlayerOrder[j].y == 1f;
				}

				if (flag2)
				{
					Globals.PlayerOrder[j].x = Globals.PlayerOrder[j].x - 1f;
				}
			}
		}
	}

	public virtual bool isEnabled()
	{
		return Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1f)];
	}

	public virtual void EndStuff()
	{
		// Each call takes the next join position on the chosen side, so it should run only once
		// per join, until CancelSelection undoes it.
		menuActiveScript.isActive = true;
		if (leftSide)
		{
			Globals.ShipSelectLeftTeam = Globals.ShipSelectLeftTeam + 1;
			Globals.PlayerOrder[(int) whichPlayer].x = Globals.ShipSelectLeftTeam;
			Globals.PlayerOrder[(int) whichPlayer].y = 0;
		}
		else
		{
			Globals.ShipSelectRightTeam = Globals.ShipSelectRightTeam + 1;
			Globals.PlayerOrder[(int) whichPlayer].x = Globals.ShipSelectRightTeam;
			Globals.PlayerOrder[(int) whichPlayer].y = 1f;
		}

		Globals.TempEnabledPlayersHold[(int) (whichPlayer - 1f)] = true;
		Globals.TempPlayersOnLeftHold[(int) (whichPlayer - 1f)] = leftSide;
		AddToCaptainOrder((int) whichPlayer, leftSide);
		// Only player 1 moves the shared menu cursor down after joining.
		if (cursor && whichPlayer == 1f)
		{
			cursor.goDown();
			cursor.clearHoldTimes();
		}

		if (initials)
		{
			initials.gameObject.SetActiveRecursively(true);
			if (leftSide)
			{
				initials.transform.position = leftInitialsPosition.transform.position;
			}
			else
			{
				initials.transform.position = rightInitialsPosition.transform.position;
			}
		}
	}

	public virtual bool readyToCount()
	{
		// With fewer than six players, both teams need at least 2 members. With six players, both
		// need at least 3; for example, counts of 3 and 2 in a six-player game return false.
		var flag = Globals.ShipSelectLeftTeam > 1;
		if (flag)
		{
			flag = Globals.ShipSelectRightTeam > 1;
		}

		if (flag)
		{
			flag = Globals.numberOfPlayers != 6;
		}
		if (!flag)
		{
			flag = Globals.ShipSelectLeftTeam > 2;
			if (flag)
			{
				flag = Globals.ShipSelectRightTeam > 2;
			}
			if (flag)
			{
				flag = Globals.numberOfPlayers == 6;
			}
		}

		return flag;
	}
}
