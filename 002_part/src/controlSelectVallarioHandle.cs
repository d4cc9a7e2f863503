/*
 * On Start, reuses or creates four shared scene pieces, then sends three of them toward new
 * positions and scales. Each piece is looked up by name. If it is missing, it is instantiated from
 * its prefab above this object and given that name, so later lookups reuse it instead of spawning
 * another. The emblem, strip and text then get their lerpToPosGiven enabled, with a target that
 * keeps the current y, speed 6 and a reduced scale.
 */
using UnityEngine;
using System;

[Serializable]
public class controlSelectVallarioHandle : MonoBehaviour
{
	public Transform emblemObj;
	public Transform vbTextObj;
	public Transform stripObj;
	public Transform circleBg;
	
	
	public Transform emblemObjP;
	public Transform vbTextObjP;
	public Transform stripObjP;
	public Transform circleBgP;
	
	public virtual void Start ()
	{
		
		
		GameObject findObj = GameObject.Find("emblem");
		
		if (findObj != null)
			emblemObj = findObj.transform;
		else
		{
			emblemObj = (Transform)Instantiate(emblemObjP, this.transform.position + new Vector3(0, 28, 0), 
			Quaternion.Euler(0,0,0));
			emblemObj.name = "emblem";			
		}
		
		findObj = GameObject.Find("vbText");
		
		if (findObj != null)
			vbTextObj = findObj.transform;
		else
		{
			vbTextObj = (Transform)Instantiate(vbTextObjP, this.transform.position + new Vector3(0, 28, 0),
			Quaternion.Euler(90,-180,0));
			vbTextObj.name = "vbText";
		}
		
		findObj = GameObject.Find("stripHolder");
		if (findObj != null)
			stripObj = findObj.transform;
		else
		{
			stripObj = (Transform)Instantiate(stripObjP, this.transform.position + new Vector3(0, 26, 0), 
			Quaternion.Euler(0,0,0));
			stripObj.name = "stripHolder";
		}
		
		findObj = GameObject.Find("circleBG");
		if (findObj != null)
			circleBg = findObj.transform;
		else
		{
			circleBg = (Transform)Instantiate(circleBgP, this.transform.position + new Vector3(0, 15.6f, 0),
			Quaternion.identity);
			
			// This prefab's root only wraps the piece. The child named circleBG is detached, the
			// root is destroyed and the child is kept, so the next lookup finds it.
			Transform parTrans = circleBg.FindChild("circleBG");
			parTrans.transform.parent = null;
			Destroy(circleBg.gameObject);
			circleBg = parTrans;
			
			circleBg.name = "circleBG";
		}
		
		// Each of these objects must carry a lerpToPosGiven, or the next line throws.
		lerpToPosGiven emblemLerp = (lerpToPosGiven)emblemObj.GetComponent(typeof(lerpToPosGiven));
		emblemLerp.enabled = true;
		emblemLerp.newPosition = new Vector3(23, emblemObj.transform.position.y, -18);
		emblemLerp.mySpeed = 6;
		emblemLerp.newScale = new Vector3(0.3f, 0.3f, 0.3f);
		
		lerpToPosGiven stripLerp = (lerpToPosGiven)stripObj.GetComponent(typeof(lerpToPosGiven));
		posLerper stripLerper = (posLerper)stripObj.GetComponent(typeof(posLerper));
		
			stripLerp.enabled = true;
		stripLerp.newPosition = new Vector3(0, stripObj.transform.position.y, -18);
		stripLerp.mySpeed = 6;
		stripLerp.newScale = new Vector3(0.3f, 0.3f, 0.3f);
			
		
		lerpToPosGiven vbTextLerp = (lerpToPosGiven)vbTextObj.GetComponent(typeof(lerpToPosGiven));
		vbTextLerp.enabled = true;
		vbTextLerp.newPosition = new Vector3(0, vbTextObj.transform.position.y, -17.26f);
		vbTextLerp.mySpeed = 6;
		vbTextLerp.newScale = new Vector3(0.2f, 0.2f, 0.2f);
		
	}
	
	public virtual void Update()
	{

	}
}
