/*
 * Scrolls a row of TextMesh copies of a message list as an endless ticker. SetMessages clones the
 * template once per message and chains each clone at the left edge of the one before. It then
 * calls DoubleLength until the chain's left end lies past minus the full view width. meshQueue
 * holds the same order as the chain, with lastMesh as its tail. Update moves every mesh and, once
 * the head's left edge passes orthographicSize times aspect, PlaceFirstAfterLast moves the head to
 * the tail's left edge, so the row never runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Array = System.Array;

[Serializable]
public class ticker : UnityEngine.MonoBehaviour
{
	public float initialTickDelay;

	private float tickDelayTimer;

	public float tickSpeed;

	public string[] messages;

	public TextMesh[] meshes;

	public TextMesh lastMesh;

	public Queue meshQueue = new Queue();

	public float leftMostX;

	public TextMesh textMeshTemplate;

	public virtual void Awake()
	{
		// Clearing the field first makes the first SetMessages call skip the destroy loop,
		// whatever the serialized array held.
		this.meshes = null;
		this.SetMessages(this.messages);
	}

	public virtual void SetMessage(string message)
	{
		string[] array = new string[1];
		array[0] = message;
		this.SetMessages(array);
	}

	public virtual void SetMessages(string[] messages)
	{
		this.meshQueue.Clear();
		this.messages = messages;
		// Old clones are destroyed before the array is replaced, so repeated calls don't leave
		// stray text objects behind.
		if (!RuntimeServices.EqualityOperator(this.meshes, null))
		{
			int num = 0;
			while (num < this.meshes.Length)
			{
				UnityEngine.Object.Destroy(this.meshes[num].gameObject);
				num++;
			}
		}
		this.meshes = new TextMesh[messages.Length];
		this.lastMesh = null;
		for (int i = 0; i < messages.Length; i++)
		{
			this.meshes[i] = (TextMesh)UnityEngine.Object.Instantiate(this.textMeshTemplate, this.textMeshTemplate.transform.position, this.textMeshTemplate.transform.rotation);
			this.meshes[i].text = messages[i];
			if (i > 0)
			{
				this.PlaceMesh2AfterMesh1(this.meshes[i - 1], this.meshes[i]);
			}
			else
			{
				// The first clone's x is set to the world x of the screen's bottom-left corner,
				// and the rest hang off it.
				this.ChangeTargetX(this.meshes[i].gameObject, UnityEngine.Camera.main.ScreenToWorldPoint(UnityEngine.Vector3.zero).x);
			}
			this.lastMesh = this.meshes[i];
			this.meshQueue.Enqueue(this.lastMesh);
			this.lastMesh.transform.parent = this.transform;
		}
		// The length guard keeps messages[0] in range, and doubling also needs a first message of
		// nonzero measured width. Each pass doubles the count, e.g. 2 meshes become 4, then 8,
		// until the tail's left edge lies beyond minus the full view width.
		if (messages.Length != 0 && utils.MeasureString(this.textMeshTemplate.font, messages[0]).x != 0)
		{
			this.DoubleLength();
			while (this.GetLastEndPoint() > -UnityEngine.Camera.main.aspect * UnityEngine.Camera.main.orthographicSize * 2)
			{
				this.DoubleLength();
			}
		}
		// The template itself stays in the scene, so its text is emptied to keep it from showing
		// beside the clones.
		this.textMeshTemplate.text = string.Empty;
		// Resetting the timer makes each new message set wait initialTickDelay again before it
		// moves.
		this.tickDelayTimer = 0;
	}

	public virtual void DoubleLength()
	{
		// The existing meshes stay in the first half and clones of them fill the second half in
		// the same order. Each clone goes at its predecessor's left edge minus two character
		// sizes; for i = 0 the predecessor is the old last mesh, so the copies continue the chain.
		// Every clone is enqueued and becomes lastMesh, keeping queue and array order in step.
		TextMesh[] array = this.meshes;
		this.meshes = new TextMesh[array.Length * 2];
		int num = 0;
		while (num < array.Length)
		{
			this.meshes[num] = array[num];
			num++;
		}
		for (int i = 0; i < array.Length; i++)
		{
			this.meshes[i + array.Length] = (TextMesh)UnityEngine.Object.Instantiate(this.textMeshTemplate, this.textMeshTemplate.transform.position, this.textMeshTemplate.transform.rotation);
			this.meshes[i + array.Length].text = array[i].text;
			this.lastMesh = this.meshes[i + array.Length];
			this.meshQueue.Enqueue(this.lastMesh);
			this.lastMesh.transform.parent = this.transform;
			TextMesh textMesh = this.meshes[i + array.Length - 1];
			this.ChangeTargetX(this.meshes[i + array.Length].gameObject, textMesh.GetComponent<Renderer>().bounds.min.x - textMesh.characterSize * 2);
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		this.tickDelayTimer += UnityEngine.Time.deltaTime;
		if (this.tickDelayTimer >= this.initialTickDelay)
		{
			// Translate defaults to self space, so each mesh moves along its own negative x,
			// scaled by frame time and tickSpeed.
			UnityEngine.Vector3 a = -UnityEngine.Vector3.right * UnityEngine.Time.deltaTime;
			int num = 0;
			while (num < this.meshes.Length)
			{
				this.meshes[num].transform.Translate(a * this.tickSpeed);
				num++;
			}
			// Only the queue head is tested, so at most one mesh is recycled per frame.
			if (this.GetFirstEndPoint() > UnityEngine.Camera.main.orthographicSize * UnityEngine.Camera.main.aspect)
			{
				this.PlaceFirstAfterLast();
			}
		}
	}

	public virtual void ChangeTargetX(UnityEngine.GameObject target, float newX)
	{
		// Vector3 is a struct, so the position is read, changed and written back whole.
		UnityEngine.Vector3 v = target.transform.position;
		v.x = newX;
		target.transform.position = v;
	}

	public virtual void PlaceFirstAfterLast()
	{
		// The head is rotated to the tail of the queue and placed at the current lastMesh's left
		// edge. That edge is read before lastMesh is reassigned, because afterwards it would be
		// the moved mesh's own edge.
		TextMesh textMesh = (this.meshQueue.Peek() as TextMesh);
		this.meshQueue.Dequeue();
		this.meshQueue.Enqueue(textMesh);
		float lastEndPoint = this.GetLastEndPoint();
		UnityEngine.Vector3 position = textMesh.transform.position;
		this.lastMesh = textMesh;
		position.x = lastEndPoint;
		this.lastMesh.transform.position = position;
	}

	public virtual void PlaceMesh2AfterMesh1(TextMesh mesh1, TextMesh mesh2)
	{
		float num = this.FarthestPointOfMesh(mesh1);
		this.ChangeTargetX(mesh2.gameObject, num);
	}

	public virtual float GetFirstEndPoint()
	{
		return (this.meshQueue.Peek() as TextMesh).GetComponent<Renderer>().bounds.min.x;
	}

	public virtual float GetLastEndPoint()
	{
		return this.FarthestPointOfMesh(this.lastMesh);
	}

	/// <summary>
	/// Returns the left edge (bounds.min.x) of the rendered text, which is where the next mesh in
	/// the chain starts.
	/// </summary>
	public virtual float FarthestPointOfMesh(TextMesh mesh)
	{
		return mesh.GetComponent<Renderer>().bounds.min.x;
	}

	/// <summary>
	/// Passes the arguments on to utils.MeasureString in its font-then-string order.
	/// </summary>
	public virtual Vector2 MeasureString(string @string, Font font)
	{
		return utils.MeasureString(font, @string);
	}

	public virtual bool ScrollOff()
	{
		return false;
	}
}
