using UnityEngine;

[System.Serializable]
public class blinkBgElement : MonoBehaviour {

	private colorScript myColorScript;
	private float counter;
	public float turnOffSpeed;
	
	// Use this for initialization
	public blinkBgElement () {
		turnOffSpeed = 2;
	}
	
		// Use this for initialization
	public virtual void Awake () {
		myColorScript = (colorScript)this.GetComponent(typeof(colorScript));
		// Configured in Awake so colorScript has these flags before any Start or Update reads
		// them.
		myColorScript.oldColorScript = true;
		myColorScript.forceColorChange = true;
		myColorScript.makeDarker = false;
	}
	
	public virtual void Start () {
	}//end start
	
	// Update is called once per frame
	public virtual void Update () {
		if(this.GetComponent<Renderer>().enabled){
			// With turnOffSpeed 2 the alpha falls from 1 to 0 in half a second; enabling the
			// renderer again restarts the fade.
			counter += turnOffSpeed * Time.unscaledDeltaTime;
			myColorScript.myAlphaOverride = 1 - counter;
			myColorScript.forceColorChange = true;
			if(counter > 1){
				counter = 0;
				this.GetComponent<Renderer>().enabled = false;
			}//end if
		}//end if
	}//end update
}//end Class
