/*
 * Each frame, puts this shadow at its parent's position, offset slightly left, down and forward.
 */
using UnityEngine;

[System.Serializable]
public class playerShadow : MonoBehaviour
{
    public virtual void Start() 
    {
    
    }

    public virtual void Update() 
    {
        transform.position = transform.parent.transform.position;
        transform.position = transform.position + new Vector3(-0.27f, -0.2f, 0.27f);
    }
}
