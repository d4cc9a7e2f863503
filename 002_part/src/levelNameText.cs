/*
 * Sets its TextMesh to the current level's display name in upper case and, with doScale on,
 * shrinks names longer than ten characters to 65% of firstScale.
 */
using System;
using UnityEngine;

[Serializable]
public class levelNameText : MonoBehaviour
{
    public Vector3 firstScale;
    public bool doScale;
    public virtual void Start()
    {
        ((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).text = Globals.CurrentLevelDisplayName.ToUpper();
        if (doScale)
        {
            if (((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).text.Length > 10)
            {
                this.transform.localScale = firstScale * 0.65f;
            }
            else
            {
                this.transform.localScale = firstScale;
            }
        }
    }
}
