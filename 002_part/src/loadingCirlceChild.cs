/*
 * Draws one segment of a loading circle whose progress comes from the parent's
 * loadingCircle.alphaAmount, offset by segment number so segments appear in turn.
 */
using System;
using UnityEngine;

[Serializable]
public class loadingCirlceChild : MonoBehaviour
{
    public loadingCircle parentScript;
    public colorScript myColorScript;
    public int whichSegment = 1;
    private float scaleAmount;
    private Vector3 firstScale;
    public virtual void Start()
    {
        myColorScript = (colorScript)((Component)this.transform).GetComponent(typeof(colorScript));
        firstScale = this.transform.localScale;
        // Starts hidden at zero scale; firstScale keeps the full size to scale against.
        this.transform.localScale = Vector3.zero;
        parentScript = (loadingCircle)((Component)this.transform.parent).GetComponent(typeof(loadingCircle));
        GetComponent<Renderer>().enabled = false;
    }

    public virtual void Update()
    {
        if (parentScript != null)
        {
            // Segment n uses alphaAmount - (n - 1): at 2.5, segment 1 gets 2.5 with scale capped
            // at 1, segment 2 gets 1.5, and segment 3 gets 0.5 and stays hidden.
            myColorScript.myAlphaOverride = parentScript.alphaAmount - (whichSegment - 1);
            scaleAmount = parentScript.alphaAmount - (whichSegment - 1);
            if (scaleAmount > 1)
            {
                scaleAmount = 1;
            }
            this.transform.localScale = new Vector3(firstScale.x * scaleAmount, firstScale.y * scaleAmount, firstScale.z * scaleAmount);
            // The renderer turns on only above 0.9, so a segment appears close to full size.
            if (myColorScript.myAlphaOverride > 0.9f)
            {
                GetComponent<Renderer>().enabled = true;
            }
            else
            {
                GetComponent<Renderer>().enabled = false;
            }
        }
    }
}
