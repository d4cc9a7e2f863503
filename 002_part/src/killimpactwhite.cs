/*
 * Shrinks its object's x and y scale by amount per second and destroys the object once x drops
 * below 0.15; with amount 3 and a starting scale of 1, that takes about 0.28 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class killImpactWhite : MonoBehaviour
{
    public float amount = 3;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float newScaleX = this.transform.localScale.x - amount * Time.deltaTime;
        Vector3 scaleForX = this.transform.localScale;
        float assignedX;
        scaleForX.x = assignedX = newScaleX;
        Vector3 assignedScaleX;
        this.transform.localScale = assignedScaleX = scaleForX;
        float newScaleY = this.transform.localScale.y - amount * Time.deltaTime;
        Vector3 scaleForY = this.transform.localScale;
        float assignedY;
        scaleForY.y = assignedY = newScaleY;
        Vector3 assignedScaleY;
        this.transform.localScale = assignedScaleY = scaleForY;
        if (this.transform.localScale.x < 0.15f)
        {
            Destroy(this.gameObject);
        }
    }
}
