/*
 * Plays a looping pop-and-settle animation over a row of transforms. Each frame, every element
 * that is off local y 0 moves back at fallSpeed and is clamped at 0. A timer pops the next element
 * out to movementAmount once it passes that element's entry in timesToGo. After the fifth pop, the
 * timer and flags reset and the cycle repeats.
 */
using UnityEngine;

[System.Serializable]
public class arrowAnim : MonoBehaviour
{
	public  Transform[] readyThing ;
	
	public  float[] timesToGo ;
	
	public  float fallSpeed = 10 ;
	
	public  int whichLetter ;
	
	private  float count ;
	private  bool did1 ;
	private  bool did2 ;
	private  bool did3 ;
	private  bool did4 ;
	private  bool did5 ;
	
	private  int whichTime ;
	private  bool[] didThing = new bool[5] ;
	public  float movementAmount = 2.5f ;
	
	public bool upsideDown ;
	
	public  void  Start (){}
	
    public virtual void Update (){
		count += 1*Time.deltaTime;	
		
		// Signs are flipped once and then stay negative: an arrow pops below zero and rises back
		// to it instead of falling.
		if (upsideDown){
			if (movementAmount > 0)
				movementAmount = -movementAmount;
			if (fallSpeed > 0)
				fallSpeed = -fallSpeed;
		}
		
		for( int i = 0; i < readyThing.Length; i++ ){
			// The exact comparison with 0 is reliable because the clamps below set y to exactly 0.
			if (readyThing[i].transform.localPosition.y != 0){
				Vector3 fallPos = readyThing[i].transform.localPosition;
				fallPos.y = readyThing[i].transform.localPosition.y - fallSpeed*Time.deltaTime;
				readyThing[i].transform.localPosition = fallPos;
			}
			if (readyThing[i].transform.localPosition.y < 0 && !upsideDown){
				Vector3 floorPos = readyThing[i].transform.localPosition;
				floorPos.y = 0;
				readyThing[i].transform.localPosition = floorPos;
			}
			if (readyThing[i].transform.localPosition.y > 0 && upsideDown){
				Vector3 ceilingPos = readyThing[i].transform.localPosition;
				ceilingPos.y = 0;
				readyThing[i].transform.localPosition = ceilingPos;
			}
		}
		
		
		// whichTime runs 0 to 4 because didThing has five slots, so timesToGo and readyThing need
		// at least five entries. count restarts at 0 each cycle, so the times are measured from
		// the cycle start. For example, {0.2, 0.4, ...} pops element 1 at 0.4 s.
		if(count > timesToGo[whichTime] && !didThing[whichTime]){
			Vector3 popPos = readyThing[whichTime].transform.localPosition;
			popPos.y = movementAmount;
			readyThing[whichTime].transform.localPosition = popPos;
			didThing[whichTime] = true;
			whichTime += 1;
			if (whichTime > didThing.Length-1){
				whichTime = 0 ;
				count = 0;
				for( int i = 0; i < didThing.Length; i++ )
					didThing[i] = false;
			}
		}
	}
}
