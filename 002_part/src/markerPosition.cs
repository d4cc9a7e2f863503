using UnityEngine;

/// <summary>
/// Keeps a player's name and arrow above or below the player, depending on how far the player is
/// along z.
/// </summary>
[System.Serializable]
public class markerPosition : MonoBehaviour {
   //really only used on option menu 1, so can put name above or below player
   public Transform playerName; //name local position
   public Transform arrow; //player to name arrow local position
   public float nameOffsetTop; //put name above player
   public float nameOffsetBottom; //put name below player
   public float arrowOffsetTop; //put arrow above player
   public float arrowOffsetBottom; //put arrow below player
   private float targetNameOffset;
   private float targetArrowOffset;
   private bool markerAbove;
   private float centerDistance = 11.0f;

   public virtual void Start ()
   {
       //put name above player
       if(this.transform.position.z > -centerDistance)
       {
           //name pos
           var j = nameOffsetTop;
           var newNamePos = playerName.localPosition;
           newNamePos.z = j;
           playerName.localPosition = newNamePos;
           //arrow pos
           var l = arrowOffsetTop;
           var newArrowPos = arrow.localPosition;
           newArrowPos.z = l;
           arrow.localPosition = newArrowPos;
           //arrow rotation
           arrow.rotation = Quaternion.Euler(-90,90,0);
           
           //set target for lerp in Update()
           targetNameOffset = nameOffsetTop;
           targetArrowOffset = arrowOffsetTop;
           markerAbove = true;
       }
       else //put name below player
       {
           var k = nameOffsetBottom;
           var newNamePos = playerName.localPosition;
           newNamePos.z = k;
           playerName.localPosition = newNamePos;
           //arrow pos
           var m = arrowOffsetBottom;
           var newArrowPos = arrow.localPosition;
           newArrowPos.z = m;
           arrow.localPosition = newArrowPos;
           //arrow rotation
           arrow.rotation = Quaternion.Euler(-90,-90,0);
           
           //set target for lerp in Update()
           targetNameOffset = nameOffsetBottom;
           targetArrowOffset = arrowOffsetBottom;
           markerAbove = false;
       }
   }
   
   // Update is called once per frame
   public virtual void Update ()
   {
       
       // Between -11 and 11 the current side is kept, so a player near the centre does not make
       // the marker flicker.
       if(this.transform.position.z > centerDistance && markerAbove == false)//if greater than center
       {
           targetNameOffset = nameOffsetTop;
           targetArrowOffset = arrowOffsetTop;
           arrow.rotation = Quaternion.Euler(-90,90,0);
           markerAbove = true;
       }
       else if(this.transform.position.z < (0.0f - centerDistance) && markerAbove == true)//if less than center
       {
           targetNameOffset = nameOffsetBottom;
           targetArrowOffset = arrowOffsetBottom;
           arrow.rotation = Quaternion.Euler(-90,-90,0);
           markerAbove = false;
       }
       
       // Pushes the offset outward when the player shrinks: at scale 0.5 the target becomes 1.5
       // times the offset.
       var z0 = Mathf.Lerp(playerName.localPosition.z, targetNameOffset * (1 + (1 - this.transform.localScale.x)), 15.0f * Time.deltaTime);
		
		var newLocalPos = playerName.localPosition;
		newLocalPos.z = z0;
		playerName.localPosition = newLocalPos;
       
	   var x4 = Mathf.Lerp(arrow.localPosition.z, targetArrowOffset * (1 + (1 - this.transform.localScale.x)), 15.0f * Time.deltaTime);
		
		var newLocalPos1 = arrow.localPosition;
		newLocalPos1.z = x4;
		arrow.localPosition = newLocalPos1;
   }
}
