/*
 * One pooled piece of a bullet trail: it grows to initialScale, waits while its bullet stays
 * active, then shrinks and returns itself to the pool. Shrinking starts at a piece with no
 * prevTrailObj, the oldest, and passes along the chain. Once a shrinking piece's counter passes 1,
 * it sets beginShrink on its nextTrailObj.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletTrailObj : MonoBehaviour
{
    public float shrinkSpeed = 1f;

    public Transform nextTrailObj;

    public Transform prevTrailObj;

    public Transform bulletObj;

    public float trailZipSpeed = 3f;

    private float trailZipCounter;

    public bool beginShrink;

    public Vector3 initialScale;

    public bool didInitialScale;

    public virtual void OnDisable()
    {
        // Clearing the links on disable means a pooled piece keeps no references to old bullets or
        // neighbours.
        nextTrailObj = null;
        prevTrailObj = null;
        bulletObj = null;
        didInitialScale = false;
    }

    public virtual void OnEnable()
    {
        beginShrink = false;
        trailZipCounter = 0f;
        transform.localScale = Vector3.zero;
    }

    public virtual void Update()
    {
        bulletTrailObj component;
        if (Globals.RestartKillStuff)
        {
            Deactivate();
        }
        if (!didInitialScale && !beginShrink)
        {
            // Growth runs at 2.5 times shrinkSpeed per second: with shrinkSpeed 3 and scale 0.4, a
            // piece reaches full size in about 0.05 s.
            transform.localScale += new Vector3(shrinkSpeed * 2.5f, shrinkSpeed * 2.5f, shrinkSpeed * 2.5f) * Time.deltaTime;
            if (transform.localScale.x > initialScale.x)
            {
                transform.localScale = initialScale;
                didInitialScale = true;
            }
        }
        if (bulletObj != null)
        {
            // Nothing else runs while the bullet is active. Once it goes inactive the reference is
            // dropped, and shrinking can start from the next frame.
            if (!bulletObj.gameObject.activeSelf)
            {
                bulletObj = null;
            }
            return;
        }
        if (!(prevTrailObj != null) || beginShrink)
        {
            trailZipCounter += trailZipSpeed * Time.deltaTime;
            // Example: trailZipSpeed 15 passes 1 after about 0.07 s, and from then on the next
            // piece starts shrinking.
            if (!(trailZipCounter <= 1f) && nextTrailObj != null)
            {
                component = (bulletTrailObj)nextTrailObj.GetComponent(typeof(bulletTrailObj));
                component.beginShrink = true;
            }
            transform.localScale -= new Vector3(shrinkSpeed, shrinkSpeed, shrinkSpeed) * Time.deltaTime;
            // The piece returns to the pool as soon as its x scale drops below zero.
            if (!(transform.localScale.x >= 0f))
            {
                Deactivate();
            }
        }
    }

    public virtual void Deactivate()
    {
        ObjectPool.current.DeactivatePoolObj(gameObject, "BulletTrail");
    }
}
