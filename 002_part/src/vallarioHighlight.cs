/*
 * Moves this object toward whichever highlight is active in the hierarchy, hiding that highlight's
 * renderer, and returns it to its start when none is active. forLevelSelect shows the highlight's
 * label and resizes the marker, forPreGame scrolls menuObj by highlight index, and doArenaPreview
 * loads the matching arena additively. Update renames the live levelObj and starts the load, and
 * LateUpdate later adopts the loaded levelObj and restores the old name.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class vallarioHighlight : MonoBehaviour
{
	private Vector3 firstPosition; //first pos
	public GameObject[] highlights;	
	public arenaSelectMenuItem[] arenaSelect;	
	public Vector3 destination;
	public bool doArenaPreview;
	public bool doArenaPreviewNew;
	public Transform bigDescriptionText;
	/// <summary>
	/// didIt1 means a preview load was started for the current destination and didIt2 that
	/// LateUpdate has adopted it; while only didIt1 is set, no new destination is accepted.
	/// </summary>
	bool didIt1;
	bool didIt2;
	bool loadingLevel;
	
	object prevDestination;
	
	
	public bool forLevelSelect;
	public Transform highlightObj;
	TextMesh textMesh;
	public Transform chooseArenaText;
	Vector3 chooseArenaTextScale;	
	Vector3 highlightObjOrigScale;
	Vector3 highlightObjBigScale = new Vector3(6.5f,3,3);
	
	public bool forPreGame;
	public Transform menuObj;
	Vector3 menuObjPosition;
	/// <summary>
	/// Suppresses previews for the first half second of unscaled time.
	/// </summary>
	bool previewWait = true;//for pregame
	float previewWaitCount;//for pregame
	GameObject windowCam;
	
	  
    public virtual void Start() 
    { 		
		firstPosition = transform.position;		
		destination = firstPosition;		
		if ( forLevelSelect){
		textMesh = (TextMesh)bigDescriptionText.gameObject.GetComponent("TextMesh");
		highlightObjOrigScale = highlightObj.transform.localScale;			 
		chooseArenaTextScale = chooseArenaText.localScale;
		}
		if ( forPreGame ){
		menuObjPosition =  menuObj.transform.localPosition;
		highlightObjOrigScale = highlightObj.transform.localScale;
		}			
		windowCam = GameObject.Find("WindowCam");
    }	
	
	int prevI;
	bool transitionToTop;
	bool transitionToBottom;
	float transitionDist;
	Vector3 transitionPos;
	public float testAmount;
	

    public virtual void Update() 
    { 
		var t = Time.unscaledDeltaTime;
		
		if( previewWait){
		previewWaitCount += 1 * t;
		if(previewWaitCount > .5f)		
		previewWait = false;
		}			
		
    	bool anyActive = false;
		
        for (int i = 0, i_max = highlights.Length ; i < i_max ; i++ ) 
        { 
            if (highlights[i].activeInHierarchy ) 
            { 
                destination = highlights[i].transform.position;
                transform.position = Vector3.Lerp(transform.position, highlights[i].transform.position, 15 * t); 
                highlights[ i].GetComponent<Renderer>().enabled = false;
                anyActive = true;
				if ( forLevelSelect){
					// Reads the TextMesh of a "label" sibling; the description shows it
					// upper-cased, while Globals.CurrentLevelName keeps the original text.
					var l =  (TextMesh)highlights[i].gameObject.gameObject.transform.parent.transform.Find("label").gameObject.GetComponent("TextMesh") ;
					if ( l) { 
						textMesh.text = l.text.ToUpper();						
						Globals.CurrentLevelName = l.text;
					}
					// Index 0 enlarges the marker to 6.5 by 3 by 3 and shows chooseArenaText;
					// other indices restore the original scale and shrink that text to zero.
					if ( i == 0 ){
						highlightObj.transform.localScale = highlightObjBigScale;
						chooseArenaText.transform.localScale = chooseArenaTextScale;
					} else {
						highlightObj.transform.localScale = highlightObjOrigScale;
						chooseArenaText.transform.localScale = Vector3.zero;
					}				
				}				
				if ( forPreGame ){
				var i3 = 7;
				// Regular scrolling pauses during a wrap transition. Indices 0 and 1 return to the
				// start position, 2 to 4 and 20 go to y 96.3, 5 to 8 to 146.3, 9 to 12 to 196.3,
				// and 13 to 19 to 246.3.
				if( !transitionToTop && !transitionToBottom) {
				if ( i == 0 ||  i == 1 ){				
				((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
				menuObj.transform.localPosition = Vector3.Lerp( menuObj.transform.localPosition, menuObjPosition,  i3 * Time.deltaTime); 
				highlightObj.transform.localScale = highlightObjOrigScale;
				} 
				if ( i >= 2 && i <= 4 || i == 20 ){				
				((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
				menuObj.transform.localPosition = Vector3.Lerp( menuObj.transform.localPosition, new Vector3( menuObjPosition.x,  96.3f, menuObjPosition.z),  i3 * Time.deltaTime); 
				} 
				if ( i >= 5 && i <= 8  ){				
				((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
				menuObj.transform.localPosition = Vector3.Lerp( menuObj.transform.localPosition, new Vector3( menuObjPosition.x, 146.3f,   menuObjPosition.z), i3 * Time.deltaTime); 
				} 
				if ( i >= 9 && i <= 12){				
				((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
				menuObj.transform.localPosition = Vector3.Lerp( menuObj.transform.localPosition, new Vector3( menuObjPosition.x, 196.3f,  menuObjPosition.z),  i3 * Time.deltaTime); 
				} 
				if ( i >= 13 && i <= 19){				
				((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
				menuObj.transform.localPosition = Vector3.Lerp( menuObj.transform.localPosition, new Vector3( menuObjPosition.x, 246.3f,  menuObjPosition.z),  i3 * Time.deltaTime); 
				} 
				}
				
				// Wrapping from 17 to 0 halves the distance to y 288 each frame and snaps to -57.9
				// within 0.5: from 246.3 the gap runs 41.7, 20.9, 10.4, 5.2, 2.6, 1.3, 0.65, 0.33,
				// so seven frames.
				if(prevI == 17 && i == 0) transitionToTop = true;
				if(transitionToTop){
					((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
					menuObj.transform.localPosition = Vector3.Lerp( menuObj.transform.localPosition, new Vector3( menuObjPosition.x, 288,  menuObjPosition.z), .5f);					
					transitionDist = Vector3.Distance(menuObj.transform.localPosition, new Vector3( menuObjPosition.x, 288,  menuObjPosition.z));
					if(transitionDist < .5f){
					transitionToTop = false;
					menuObj.transform.localPosition = new Vector3( menuObjPosition.x,  -57.9f,  menuObjPosition.z);
					}
				}				
				// Wrapping from 0 to 17 halves the distance to a point 40 units further along
				// world z each frame, keeping z from dropping below the start, then snaps to local
				// y 288.
				if(prevI == 0 && i == 17){
					transitionToBottom = true;
					transitionPos = menuObj.transform.position;
				}
				if(transitionToBottom){
					((pregameOptions)transform.parent.GetComponent(typeof(pregameOptions))).controlPreview = true;
					menuObj.transform.position = Vector3.Lerp( menuObj.transform.position, new Vector3(transitionPos.x, transitionPos.y, transitionPos.z + 40), .5f);			
					
					if(menuObj.transform.position.z < transitionPos.z){
						var tempZ = transitionPos.z;
						var tempPos = menuObj.transform.position;
						tempPos.z = tempZ;
						menuObj.transform.position = tempPos;
					}
					
					transitionDist = Vector3.Distance(menuObj.transform.position, new Vector3(transitionPos.x, transitionPos.y, transitionPos.z + 40));
					if(transitionDist < .5f){
					transitionToBottom = false;
					menuObj.transform.localPosition = new Vector3( menuObjPosition.x, 288,  menuObjPosition.z);
					}
				}				
				prevI = i;
				}
				
                // A changed destination resets the preview flags only when no load is pending, so
                // a started load is adopted before the next one begins.
                if ( !Equals(prevDestination, destination) ){                
                    if (!didIt1 || didIt2){
                    didIt1 = false;
                    didIt2 = false;
                    prevDestination = destination;
                    }
                }
				
				// arenaSelect is indexed like highlights. A previous levelObjSelection must exist
				// and is destroyed, and the live levelObj becomes levelObjTemp so the newly loaded
				// one is the only levelObj; if either is missing, the whole Update returns.
				if (doArenaPreview && arenaSelect[i] != null && !loadingLevel && !previewWait && !didIt1){  
					var lNull = GameObject.Find("levelObjSelection");
					if(!lNull) return;
					Destroy(lNull.gameObject);
					var l = GameObject.Find("levelObj");
					if(!l) return;
					l.name = "levelObjTemp";
					StartCoroutine(LoadLevel(arenaSelect[i].arenaFileName));  										                                                         
					didIt1 = true;
				}
				
				
		    }
			
			//move it back
			if(i == highlights.Length - 1 && !anyActive) {				                
				transform.position = Vector3.Lerp(transform.position, firstPosition, 15 * t); 
				destination = firstPosition;
			}
			
        }
		if (!didIt1 || didIt2) prevDestination = destination;
    }
	
	
	
	   /// <summary>
	   /// loadingLevel stays true while the additive load runs, which stops Update from starting
	   /// another preview.
	   /// </summary>
	   public virtual IEnumerator LoadLevel(String arenaFileName){
	    	if (!Application.isLoadingLevel) {
	    		var levelLoad = Application.LoadLevelAdditiveAsync(arenaFileName);
	    		loadingLevel = true;
	    		yield return levelLoad;
	    		loadingLevel = false;
	    	} else {
				Debug.Log("(Tried to load level twice)");
			} 

	   }	

    public virtual void LateUpdate() 
    { 						
		// Repeats each frame while a load is pending; until the additive scene provides a new
		// levelObj, Find returns nothing and it waits.
		if( doArenaPreview && !didIt2 && didIt1 && !previewWait){
			var l = GameObject.Find("levelObj");
			if(!l) return;
			l.name = "levelObjSelection";	
			int moveTo = 110;
			// The adopted level is lifted to y 110, given unit scale, set to layer 19 with all
			// descendants and parented beside this object; then the original gets its levelObj
			// name back.
			l.transform.position = new Vector3(l.transform.position.x, moveTo, l.transform.position.z); 
			var lSize = l.transform.FindChild("topWall");
			if(!lSize) return;
			var scalePow = lSize.transform.position.z/-19;
			l.transform.localScale = new Vector3(1,1,1);
			SetLayerRecursively(l, 19);   
			l.transform.parent = transform.transform.parent;
			didIt2 = true;
			var l2 = GameObject.Find("levelObjTemp");
			if(!l2) return;
			l2.name = "levelObj";						
		} 
    }  
	
	
	  public virtual void SetLayerRecursively(GameObject obj, int newLayer){
	    	obj.layer = newLayer; 
	        foreach (Transform child  in obj.transform){
	    	    SetLayerRecursively(child.gameObject, newLayer);
	        }
	    }
}
