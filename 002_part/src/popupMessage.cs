/*
 * Shows queued strings one at a time on a sliding text mesh. QueueMessage adds to a first-in,
 * first-out queue. Update slides the panel up while the display timer runs and back down once the
 * timer reaches the limit. Only when the panel sits at downPosition does Update dequeue the next
 * string and reset the timer. Awake must run before QueueMessage because Awake creates the queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class popupMessage : MonoBehaviour
{
	public float slideSpeed;
	public TextMesh textMesh;
	public System.Collections.Queue messageQueue;
	public bool readyForNewMessage;
	private float messageDisplayTime;
	public float messageDisplayTimeLimit;
	public Vector3 upPosition;
	public Vector3 downPosition;
	public System.Collections.ArrayList yieldToTheseMessages;
	
	public popupMessage()
	{
		return;
	}
	
	public virtual void Awake()
	{
		// Starting the timer at the limit makes Update slide the panel down, so nothing shows
		// until a message is dequeued.
		this.messageDisplayTime = this.messageDisplayTimeLimit;
		base.transform.localPosition = this.downPosition;
		this.messageQueue = new Queue();
		return;
	}
	
	public virtual void QueueMessage(string message)
	{
		this.messageQueue.Enqueue(message);
		return;
	}
	
	public virtual void Update()
	{
		if (this.messageDisplayTime >= this.messageDisplayTimeLimit)
		{
			base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.downPosition, this.slideSpeed * Time.deltaTime);
		}
		else
		{
			this.messageDisplayTime = this.messageDisplayTime + Time.deltaTime;
			base.transform.localPosition = Vector3.MoveTowards(base.transform.localPosition, this.upPosition, this.slideSpeed * Time.deltaTime);
		}
		if (this.messageQueue.Count > 0 && this.ReadyForNewMessage())
		{
			this.textMesh.text = this.messageQueue.Dequeue() as string;
			this.messageDisplayTime = 0;
		}
		return;
	}
	
	public virtual bool ReadyForNewMessage()
	{
		// Unity's Vector3 equality allows a tiny difference, and MoveTowards lands exactly on its
		// target, so this turns true once the slide down finishes.
		return this.transform.localPosition == this.downPosition;
	}
	
	public virtual void ClearYields()
	{
		this.yieldToTheseMessages.Clear();
		return;
	}
	
	public virtual void AddYieldMessage()
	{
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}

/// <summary>
/// Carries one message with its player number and team flag; the one-argument constructor uses
/// player 0 and forTeam false.
/// </summary>
[System.Serializable]
public class MessageForPopup
{
	
	public int player;
	public bool forTeam;
	public string message;
	
	public MessageForPopup(int p, bool t, string m)
	{
		this.player = p;
		this.forTeam = t;
		this.message = m;
		return;
	}
	
	public MessageForPopup(string m)
	{
		this.player = 0;
		this.forTeam = false;
		this.message = m;
		return;
	}
	
}
