/*
 * Cancels the parent's scale every frame by giving this child the reciprocal local scale; a parent
 * scale of 2 gives 0.5.
 */
using UnityEngine;

public class octInsideScale : MonoBehaviour
{
    public GameObject parentObj;

    public virtual void Start()
    {
        parentObj = transform.parent.gameObject;
    }

    public virtual void Update()
    {
        transform.localScale = new Vector3(1 / parentObj.transform.localScale.x, 1 / parentObj.transform.localScale.y, 1 / parentObj.transform.localScale.z);
    }
}
