/*
 * Shows one randomly chosen ticker message on this TextMesh and scrolls it endlessly. Start sets
 * the text and stores its width plus padding as offsetLength. It then spawns three copies of
 * otherText on each side at that spacing as children, and destroys otherText. Update slides the
 * group along world x and snaps it back by one offsetLength, which looks continuous because the
 * copies repeat at that spacing.
 */
using System;
using Boo;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class tickerVallario : UnityEngine.MonoBehaviour
{
	public float speed;

	public Transform otherText;

	public tickerStrings messagesScript;

	private UnityEngine.Vector3 originalPos;

	private UnityEngine.Vector3 originalPosLocal;

	private float offsetLength;

	public tickerVallario()
	{
		this.speed = 5;
	}

	public virtual void Start()
	{
		this.speed = this.messagesScript.speed;
		this.originalPos = this.transform.position;
		this.originalPosLocal = this.transform.localPosition;
		// Random.Range with int bounds excludes the maximum, so the index runs from 0 to count
		// minus one. With no keys the index is 0 and the text comes back empty.
		int index = UnityEngine.Random.Range(0, this.messagesScript.GetTickerMessageCount());
		string text = this.messagesScript.GetTickerMessage(index);
		((TextMesh)this.transform.GetComponent(typeof(TextMesh))).text = text;
		// Texts shorter than 15 characters get a gap of 10 units instead of 1.5.
		float num = 1.5f;
		if (text.Length < 15)
		{
			num = 10;
		}
		this.offsetLength = ((TextMesh)this.transform.GetComponent(typeof(TextMesh))).GetComponent<Renderer>().bounds.size.x + num;
		int num2 = 3;
		for (int i = 0; i < num2; i++)
		{
			Transform transform = (Transform)UnityEngine.Object.Instantiate(this.otherText, this.transform.position + new UnityEngine.Vector3(-this.offsetLength * (float)(i + 1), 0, 0), this.otherText.transform.rotation);
			Transform transform2 = (Transform)UnityEngine.Object.Instantiate(this.otherText, this.transform.position + new UnityEngine.Vector3(this.offsetLength * (float)(i + 1), 0, 0), this.otherText.transform.rotation);
			transform.transform.parent = this.transform;
			// Local scale is copied after parenting so each copy keeps the template's local scale
			// under this transform.
			transform.transform.localScale = this.otherText.transform.localScale;
			((TextMesh)transform.transform.GetComponent(typeof(TextMesh))).text = text;
			transform2.transform.parent = this.transform;
			transform2.transform.localScale = this.otherText.transform.localScale;
			((TextMesh)transform2.transform.GetComponent(typeof(TextMesh))).text = text;
		}
		UnityEngine.Object.Destroy(this.otherText.gameObject);
	}

	public virtual void Update()
	{
		// Unscaled time keeps the ticker moving while timeScale is 0.
		float x = this.transform.position.x + this.speed * UnityEngine.Time.unscaledDeltaTime;
		UnityEngine.Vector3 position = this.transform.position;
		position.x = x;
		this.transform.position = position;
		if (this.transform.position.x > this.originalPos.x + this.offsetLength)
		{
			position = this.transform.position;
			position.x = this.originalPos.x;
			this.transform.position = position;
		}
		// Local y and z are restored every frame, pinning the ticker to its starting row and depth
		// inside its parent.
		UnityEngine.Vector3 localPosition = this.transform.localPosition;
		localPosition.y = this.originalPosLocal.y;
		this.transform.localPosition = localPosition;
		localPosition = this.transform.localPosition;
		localPosition.z = this.originalPosLocal.z;
		this.transform.localPosition = localPosition;
	}
}
