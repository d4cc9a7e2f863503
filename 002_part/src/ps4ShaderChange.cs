/*
 * On Awake, sets the shader found by that name on this renderer's own material instance.
 */
using UnityEngine;

[System.Serializable]
public class ps4ShaderChange : MonoBehaviour
{
	
	public ps4ShaderChange()
	{
		return;
	}
	
	public virtual void Awake()
	{
		this.GetComponent<Renderer>().material.shader = Shader.Find("GUI/Text Shader Edit");
		return;
	}
	
	public virtual void Main()
	{
		return;
	}
}
