/// <summary>
/// Each frame, shows infinityObj's renderer only while valueSetScript's currentValue equals its
/// min, and hides it otherwise.
/// </summary>
[System.Serializable]
public class infinityShower : UnityEngine.MonoBehaviour
{
	public valueSet valueSetScript;
	
	public UnityEngine.Transform infinityObj;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if (this.valueSetScript.currentValue == this.valueSetScript.min) {
			this.infinityObj.GetComponent<UnityEngine.Renderer>().enabled = true;
		} else {
			this.infinityObj.GetComponent<UnityEngine.Renderer>().enabled = false;
		}
	}
}
