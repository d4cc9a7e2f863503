/*
 * Makes its own TextMesh mirror the text and character size of the parent's TextMesh every frame,
 * whenever the parent has one.
 */
using UnityEngine;

[System.Serializable]
public class shadeText : MonoBehaviour {


	public TextMesh tm;
	public TextMesh parentTm;
	
	void Start () {
		tm = GetComponent(typeof(TextMesh)) as TextMesh;
		parentTm = transform.parent.GetComponent(typeof(TextMesh)) as TextMesh;
	}

	
	void Update () {
		if (parentTm != null)
		{
			tm.text = parentTm.text;
			tm.characterSize = parentTm.characterSize;
		}
	}
}
