using UnityEngine;

[System.Serializable]
public class titleShipAnim : MonoBehaviour
{
	/// <summary>
	/// Slots from 0 hold the children's faders and the slot after them the root's, for up to 8
	/// children.
	/// </summary>
	private alphaChanger[] alphaChangerScript = new alphaChanger[9];
	private float mySpeed = 5f;
	private float flyTime;
	private float flyTimeCounter;
	
	//for left/right config
	public bool forRight = true;
	public float xRange1;
	public float xRange2;
	
	public virtual void Start ()
	{
		alphaChangerScript[gameObject.transform.childCount] = (alphaChanger)gameObject.GetComponent(typeof(alphaChanger));
		
		int i = 0;
		for(i =0; i < gameObject.transform.childCount; i++)
		{
			Transform mtransform = gameObject.transform.GetChild(i); 
			alphaChangerScript[i] = (alphaChanger)mtransform.GetComponent(typeof(alphaChanger));
		}
		flyTime = Random.Range(2.0f,15.5f);
		mySpeed = Random.Range(1.0f,3.0f);	
	}
	
	public virtual void Update ()
	{
		float delta = Time.unscaledDeltaTime;
		flyTimeCounter += delta;
		
		// Resets only after the fly time has passed and the ship is above 130; otherwise it keeps
		// moving and stays faded.
		if(flyTimeCounter > flyTime)
			if(transform.localPosition.y > 130)
			{
				ResetMe();
				flyTimeCounter = 0;
			}
		
		// Fading starts at 70% of the fly time; the loop covers the children and the root.
		if(flyTimeCounter > flyTime * 0.7f)
		{
			for(int i=0; i <gameObject.transform.childCount + 1; i++)
			{	
				alphaChangerScript[i].enabled = true; 
				alphaChangerScript[i].fadeOut = true;	
			}			
		}	
		transform.position = new Vector3(transform.position.x,transform.position.y, transform.position.z - mySpeed * delta);
	}
	
	public virtual void ResetMe ()
	{
		for(int i=0; i <gameObject.transform.childCount + 1; i++)
		{	
			alphaChangerScript[i].enabled = true; 
			alphaChangerScript[i].fadeOut = false;	
		}
		
		int mod = 1; //so that the same ship script can be used for left side or right side ships
		if(forRight)
			mod = 1;
		else
			mod = -1;
		// The x range is mirrored for left-side ships; y restarts between -120 and -100.
		transform.localPosition = new Vector3(Random.Range(xRange1*mod,xRange2*mod),Random.Range(-100,-120),transform.localPosition.z);
		float scaleAmount = Random.Range(3.1f,8.5f);
		transform.localScale = new Vector3(scaleAmount,scaleAmount,scaleAmount);
		flyTime = Random.Range(2.0f,15.5f);
		mySpeed = Random.Range(1.0f,3.0f);
	}
}
