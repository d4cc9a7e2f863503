/*
 * Grows and reveals one ring segment as the parent's alphaAmount rises, offset by segment number
 * so segments appear in order. Start hides it at zero scale until the parent drives it.
 */
using UnityEngine;

public class octSegChild : MonoBehaviour
{

    public octSegParent parentScript;
    public colorScript myColorScript;
    public int whichSegment = 1;

    private float scaleAmount;
    private Vector3 firstScale;

    public virtual void Start()
    {
        myColorScript = GetComponent(typeof(colorScript)) as colorScript;
        firstScale = transform.localScale;
        transform.localScale = Vector3.zero;
        parentScript = (octSegParent) transform.parent.GetComponent(typeof(octSegParent));
        GetComponent<Renderer>().enabled = false;
    }

    public virtual void Update()
    {   
        if (parentScript != null)
        {
            // Segment n follows alphaAmount - (n - 1). At alphaAmount 3.5, segment 3 gets 1.5, so
            // it is full scale and visible; segment 4 gets 0.5, so it is half scale and hidden.
            myColorScript.myAlphaOverride = parentScript.alphaAmount - (whichSegment - 1);
            scaleAmount = parentScript.alphaAmount - (whichSegment - 1);
            if (scaleAmount > 1)
                scaleAmount = 1;
            transform.localScale = new Vector3(firstScale.x * scaleAmount, firstScale.y * scaleAmount, firstScale.z * scaleAmount);

            // Visibility needs a value above 0.9, separate from the scale clamp at 1.
            if (myColorScript.myAlphaOverride > 0.9f)
                GetComponent<Renderer>().enabled = true;
            else
                GetComponent<Renderer>().enabled = false;
        }
    }
}
