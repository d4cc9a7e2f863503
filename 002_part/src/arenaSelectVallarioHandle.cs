/*
 * On Start, finds three scene objects by name and lines two shared backgrounds up with the arena
 * select background. The circle background's moveAndPopBack endpoints are moved, and the colour
 * background takes that background's height. The old endpoints and positions are kept in fields.
 */
using UnityEngine;

[System.Serializable]
public class arenaSelectVallarioHandle : MonoBehaviour
{
	public  Transform circleBg ;	
	public  Transform colorBg ;
	
	public  Transform myBg ;
	
	private  Vector3 originalPosBg ;
	private  Vector3 originalPosDots ;
	
	private  Vector3 dotsPos1Old ;
	private  Vector3 dotsPos2Old ;
	
	private  moveAndPopBack circleBgScript ;
	
	public  void  Start (){
		circleBg = GameObject.Find("circleBG").transform;
		originalPosDots = circleBg.transform.position ;
		circleBgScript = (moveAndPopBack)( circleBg.GetComponent(typeof(moveAndPopBack)) ) ;
		
		colorBg = GameObject.Find("bgControlSelect").transform ;
		originalPosBg = colorBg.transform.position ;
		
		myBg = GameObject.Find("arenaSelectBG").transform ;

		dotsPos1Old = circleBgScript.position1 ;
		dotsPos2Old = circleBgScript.position2 ;
		
		// Only y moves, by myBg's y minus 15. For example, position1 y 2 with myBg y 20 becomes 7.
		// position2 is rebuilt from it plus relativeAdd, so the pair keeps its spacing.
		circleBgScript.position1 += new Vector3(0,myBg.transform.position.y - 15,0);
		circleBgScript.position2 = circleBgScript.position1 + circleBgScript.relativeAdd ;
		
		Vector3 colorBgPos = colorBg.transform.position;
		colorBgPos.y = myBg.transform.position.y;
		colorBg.transform.position = colorBgPos;
	}
	
    public virtual void Update (){}
	
	public virtual void  ReturnPos (){
		print("function not doing stuff");
	}
}
