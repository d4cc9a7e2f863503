using UnityEngine;

//it's named "makeActive" because it specifies the objects it should activate on level load

[System.Serializable]
public class makeActive : MonoBehaviour {
   public Transform[] objsToActivate;
   public bool checkGlobals;

   /// <summary>
   /// When checkGlobals is set and the title jingle flag is on, the object is destroyed, but the
   /// objects below are still activated on this frame.
   /// </summary>
   public virtual void Start ()
   {
       if(checkGlobals && Globals.PlayTitleJingle) Destroy(this.gameObject);

       for(int i = 0; i < objsToActivate.Length; i++)
       {
           objsToActivate[i].gameObject.SetActive(true);
       }
   }
   
   // Update is called once per frame
   public virtual void Update ()
   {
   }
}
