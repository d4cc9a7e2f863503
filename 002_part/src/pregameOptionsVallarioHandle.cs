/*
 * Aligns shared pregame backgrounds to this screen in Start. It finds three scene objects by name
 * and saves their positions and the moveAndPopBack points. It then shifts position1 by the pregame
 * background's y minus 15, rebuilds position2 as position1 plus relativeAdd, and sets the color
 * background 0.01 above the pregame background.
 */
using UnityEngine;

[System.Serializable]
public class pregameOptionsVallarioHandle : MonoBehaviour
{
	public Transform circleBg;
	public Transform colorBg;
	public Transform myBg;
	private Vector3 originalPosBg;
	private Vector3 originalPosDots;
	private Vector3 dotsPos1Old;
	private Vector3 dotsPos2Old;
	private moveAndPopBack circleBgScript;
	
	public pregameOptionsVallarioHandle()
	{
		return;
	}
	
	public virtual void Start()
	{
		// GameObject.Find returns null when no active object has the name, so all three named
		// objects must be active in the scene.
		this.circleBg = GameObject.Find("circleBG").transform;
		this.originalPosDots = this.circleBg.transform.position;
		this.circleBgScript = (this.circleBg.GetComponent(typeof(moveAndPopBack))) as moveAndPopBack;
		this.colorBg = GameObject.Find("bgControlSelect").transform;
		this.originalPosBg = this.colorBg.transform.position;
		this.myBg = GameObject.Find("pregameBg").transform;
		this.dotsPos1Old = this.circleBgScript.position1;
		this.dotsPos2Old = this.circleBgScript.position2;
		this.circleBgScript.position1 = this.circleBgScript.position1 + new Vector3(0, this.myBg.transform.position.y - 15, 0);
		this.circleBgScript.position2 = this.circleBgScript.position1 + this.circleBgScript.relativeAdd;
		float colorBgY = this.myBg.transform.position.y + 0.01f;
		Vector3 colorBgPos = this.colorBg.transform.position;
		colorBgPos.y = colorBgY;
		this.colorBg.transform.position = colorBgPos;
		return;
	}
	
	public virtual void Update()
	{
		return;
	}
	
	public virtual void ReturnPos()
	{
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
