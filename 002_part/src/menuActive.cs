using UnityEngine;

/// <summary>
/// Shows or hides an object by scale instead of by deactivating it, so that its scripts keep
/// running.
/// </summary>
[System.Serializable]
public class menuActive : MonoBehaviour {
    public bool isActive; //toggle for level select menu sliding in
    public float pos1; //not used
    public float pos2; //not used
    public float mySpeed = 20; //not used
    /// <summary>
    /// Captured in Start, which overwrites any value set in the Inspector.
    /// </summary>
    public Vector3 firstScale; //fixed scale of object to enable
    public Vector3 newPos; //position to instantly slide to
    private float firstZ; //not used
    private Vector3 oldPos;
   
   public virtual void Start ()
   {
       //not used
       firstZ = this.transform.position.z;

       //get first scale of object to enable setting isActive
       firstScale = this.transform.localScale;
       
       //set position for instant move
       newPos = this.transform.position;
   }
   
   // Update is called once per frame
   public virtual void Update ()
   {
       //if this object is active, but it's not at it's newPos, put it there and reapply scale
       if(isActive == true)
       {
            this.transform.localScale = firstScale;
           
            // oldPos holds last frame's position, so this snaps again only if the position moved;
            // newPos then wins over any other movement of the object.
            if(oldPos != this.newPos)
            {
				this.transform.position = this.newPos;
            }
       }
       else //if not active, scale to 0 to hide
       {
           this.transform.localScale = Vector3.zero;
       }
       
       oldPos = this.transform.position;
   }
}
