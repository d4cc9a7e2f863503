/*
 * Drives a team popup panel that shows one MessageForPopup at a time with the sender's name,
 * graphic and icon. The QueueMessage methods enqueue items, and each Update calls
 * CheckMessageQueue, which peeks at the head of the queue. Items not marked forTeam go straight to
 * messageManager.FireMessage. Team items wait until the panel is back at downPosition, then fill
 * the name and text meshes and restart the display timer. Start must run before any QueueMessage
 * call because Start creates the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class popupMessageTeam : MonoBehaviour
{
	public renderCaptain playerGraphic;
	public Transform playerIcon;
	public string currentPlayerTag;
	public TextMesh textMesh;
	public TextMesh nameMesh;
	public GameObject nameFrame;
	public System.Collections.Queue messageQueue;
	public bool readyForNewMessage;
	private float modifiedMessageDisplayTimeLimit;
	private float messageDisplayTime;
	public Vector3 upPosition;
	public Vector3 downPosition;
	public System.Collections.ArrayList yieldToTheseMessages;
	public messagePopupManager messageManager;
	private bool longName;
	private bool doLongDisplay;
	private float longNameCount;
	private string messageHolder;
	public float longNameTime;
	public Renderer gamertagCover;
	private bool shrinkCover;
	private Vector3 coverSize;
	private Vector3 textOrigScale;
	private Vector3 textOrigPos;
	
	public popupMessageTeam()
	{
		this.longNameTime = 0.8f;
		return;
	}
	
	public virtual void Start()
	{
		// With the timer equal to the limit, the panel slides down at first and stays hidden until
		// a team message is dequeued.
		this.modifiedMessageDisplayTimeLimit = messagePopupManager.Instance.messageDuration;
		this.messageDisplayTime = messagePopupManager.Instance.messageDuration;
		base.transform.localPosition = this.downPosition;
		this.messageQueue = new Queue();
		this.textOrigScale = this.nameMesh.transform.localScale;
		this.textOrigPos = this.nameMesh.transform.localPosition;
		return;
	}
	
	public virtual void ClearYields()
	{
		this.yieldToTheseMessages = new ArrayList();
		return;
	}
	
	public virtual void AddYieldPopup(popupMessage message)
	{
		this.yieldToTheseMessages.Add(message);
		return;
	}
	
	public virtual void QueueMessage(int player, string message)
	{
		this.messageQueue.Enqueue(new MessageForPopup(player, false, message));
		return;
	}
	
	public virtual void QueueMessageForTeam(int player, string message)
	{
		this.messageQueue.Enqueue(new MessageForPopup(player, true, message));
		return;
	}
	
	public virtual void QueueMessageForTeam(string message)
	{
		// Player 0 falls outside the 1-to-6 tag switch, so currentPlayerTag keeps its previous
		// value for these messages.
		this.messageQueue.Enqueue(new MessageForPopup(0, true, message));
		return;
	}
	
	public virtual void Update()
	{
		if (this.messageDisplayTime >= this.modifiedMessageDisplayTimeLimit)
		{
			base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.downPosition, messagePopupManager.Instance.slideSpeed * Time.unscaledDeltaTime);
		}
		else
		{
			// While time is paused and the panel is less than 1 unit above downPosition, Update
			// returns here. A new message therefore does not start rising, the queue is not
			// checked, and long-name timing halts until time resumes. Sliding itself uses unscaled
			// time so that a panel that is already up keeps moving.
			if (base.transform.localPosition.y - this.downPosition.y < 1 && Time.timeScale == 0)
			{
				return;
			}
			this.messageDisplayTime = this.messageDisplayTime + Time.deltaTime;
			base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.upPosition, messagePopupManager.Instance.slideSpeed * Time.unscaledDeltaTime);
			this.RotatePlayerIcon();
		}
		this.CheckMessageQueue();
		if (this.longName)
		{
			// The long-name countdown uses scaled time. After longNameTime (0.8 by default) it
			// clears the name, restores the name's scale and x position, and starts shrinking the
			// cover.
			this.longNameCount = this.longNameCount + 1 * Time.deltaTime;
			if (this.longNameCount > this.longNameTime)
			{
				this.longNameCount = 0;
				this.longName = false;
				this.nameMesh.text = string.Empty;
				this.nameMesh.transform.localScale = this.textOrigScale;
				float nameX = this.textOrigPos.x;
				Vector3 namePos = this.nameMesh.transform.localPosition;
				namePos.x = nameX;
				this.nameMesh.transform.localPosition = namePos;
				if (this.gamertagCover != null)
				{
					this.shrinkCover = true;
					this.coverSize = this.gamertagCover.gameObject.transform.localScale;
				}
			}
		}
		if (this.shrinkCover)
		{
			// The cover's z scale drops by 7 per second, so a z of 3.5 takes about half a second.
			// Then z is put back to the saved size and the renderer is disabled, so the cover is
			// full-size when it is next enabled.
			float coverZ = this.gamertagCover.gameObject.transform.localScale.z - 7 * Time.deltaTime;
			Vector3 coverScale = this.gamertagCover.gameObject.transform.localScale;
			coverScale.z = coverZ;
			this.gamertagCover.gameObject.transform.localScale = coverScale;
			if (this.gamertagCover.gameObject.transform.localScale.z < 0)
			{
				this.shrinkCover = false;
				float restoredZ = this.coverSize.z;
				Vector3 restoredScale = this.gamertagCover.gameObject.transform.localScale;
				restoredScale.z = restoredZ;
				this.gamertagCover.gameObject.transform.localScale = restoredScale;
				this.gamertagCover.enabled = false;
			}
		}
		return;
	}
	
	public virtual void CheckMessageQueue()
	{
		if (this.messageQueue.Count > 0)
		{
			// Peeking lets a team message wait at the head of the queue until the panel is free;
			// this class only enqueues MessageForPopup items.
			object peeked = this.messageQueue.Peek();
			MessageForPopup message = peeked as MessageForPopup;
			if (message.forTeam)
			{
				if (this.ReadyForNewMessage())
				{
					object dequeued = this.messageQueue.Dequeue();
					string rawMessage = (dequeued as MessageForPopup).message;
					// A '%' splits the text into name and body: 'ABCDEFGH%scored' puts 'ABCDEFGH'
					// in nameMesh and 'scored' in textMesh. Without a '%', the name and frame are
					// hidden.
					int separatorIndex = rawMessage.IndexOf("%");
					if (separatorIndex == -1)
					{
						this.nameMesh.gameObject.SetActive(false);
						this.nameFrame.gameObject.SetActive(false);
						this.textMesh.text = rawMessage;
						float textX = 1.763282f;
						Vector3 textPos = this.textMesh.transform.localPosition;
						textPos.x = textX;
						this.textMesh.transform.localPosition = textPos;
					}
					else
					{
						this.nameMesh.gameObject.SetActive(true);
						this.nameMesh.text = rawMessage.Substring(0, separatorIndex);
						this.nameFrame.gameObject.SetActive(true);
						this.textMesh.text = rawMessage.Substring(separatorIndex + 1);
						float textX = 5.041849f;
						Vector3 textPos = this.textMesh.transform.localPosition;
						textPos.x = textX;
						this.textMesh.transform.localPosition = textPos;
						// Names longer than 6 characters from players that MotherBrain does not
						// report as bot-controlled get the long-name layout and start the longName
						// timer. 'ABCDEFGH' (8 characters) qualifies; 'ABCDEF' (6) does not.
						if (this.gamertagCover != null && this.nameMesh.text.Length > 6 && !MotherBrain.IsBotControlled(message.player))
						{
							float nameX = 1.68f;
							Vector3 namePos = this.nameMesh.transform.localPosition;
							namePos.x = nameX;
							this.nameMesh.transform.localPosition = namePos;
							float shortTextX = 1.763282f;
							Vector3 shortTextPos = this.textMesh.transform.localPosition;
							shortTextPos.x = shortTextX;
							this.textMesh.transform.localPosition = shortTextPos;
							this.nameFrame.gameObject.SetActive(false);
							this.gamertagCover.enabled = true;
							this.longName = true;
							this.messageHolder = rawMessage;
							this.doLongDisplay = true;
						}
					}
					this.StartCoroutine((this.nameMesh.GetComponent(typeof(textScale)) as textScale).Initialize());
					this.messageDisplayTime = 0;
					// This resets any limit shortened by SpeedItUp back to the full duration for
					// the new message.
					this.modifiedMessageDisplayTimeLimit = messagePopupManager.Instance.messageDuration;
					this.playerGraphic.SetPlayer(message.player);
					int playerNumber = message.player;
					switch (playerNumber)
					{
						case 1:
						{
							this.currentPlayerTag = "playerOne";
							break;
						}
						case 2:
						{
							this.currentPlayerTag = "playerTwo";
							break;
						}
						case 3:
						{
							this.currentPlayerTag = "playerThree";
							break;
						}
						case 4:
						{
							this.currentPlayerTag = "playerFour";
							break;
						}
						case 5:
						{
							this.currentPlayerTag = "playerFive";
							break;
						}
						case 6:
						{
							this.currentPlayerTag = "playerSix";
							break;
						}
					}
				}
				else
				{
					// A team message waiting behind the one on screen shortens the current
					// message's display limit.
					this.SpeedItUp();
				}
			}
			else
			{
				// Non-team items are handed off at once, whatever the panel is doing, and at most
				// one item leaves the queue per frame.
				this.messageManager.FireMessage(this.messageQueue.Dequeue() as MessageForPopup);
			}
		}
		return;
	}
	
	public virtual void SpeedItUp()
	{
		// The limit is shortened only once the panel has fully risen; until then this call does
		// nothing and the next frame tries again. If the timer already exceeds the shorter limit,
		// the next Update starts sliding down. doLongDisplay adds one second.
		if (this.transform.localPosition == this.upPosition)
		{
			if (this.doLongDisplay == false)
			{
				this.modifiedMessageDisplayTimeLimit = messagePopupManager.Instance.quickMessageDuration;
			}
			else
			{
				this.modifiedMessageDisplayTimeLimit = messagePopupManager.Instance.quickMessageDuration + 1;
			}
		}
		return;
	}
	
	public virtual bool ReadyForNewMessage()
	{
		return this.transform.localPosition == this.downPosition;
	}
	
	public virtual void RotatePlayerIcon()
	{
		// The tag lookup runs every frame that the panel is up; if no object has the tag, the icon
		// keeps its last rotation.
		GameObject findObjectOfType = GameObject.FindWithTag(this.currentPlayerTag);
		if (findObjectOfType != null)
		{
			this.playerIcon.rotation = findObjectOfType.transform.rotation;
		}
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
