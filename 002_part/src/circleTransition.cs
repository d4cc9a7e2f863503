using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Plays a radial wipe over this object's children using unscaled time. After a delay, a radius
/// grows from startPoint, and each child inside it grows toward scale 2.5. When endPoint's scale
/// exceeds 2.5, the script switches to scaleDown, waits 0.4 s, and runs a second sweep that shrinks
/// the children. When endPoint's scale drops below zero, it destroys the parent object and enables
/// cursorToEnable if set. An emblem grows in once the radius passes the start-to-end distance, and
/// shrinks away while scaling down.
/// </summary>
[Serializable]
public class circleTransition : MonoBehaviour
{
    public float scaleSpeed = 1f;

    public bool scaleDown;

    public Transform startPoint;

    public Transform endPoint;

    public Transform emblemObj;

    public float radiusSpeed = 5f;

    public float waitAmount;

    public Transform cursorToEnable;

    private bool didWait;

    private float waitAmountCount;

    private float dist;

    private float radius;

    private float bigDist;

    private Vector3 emblemScale;

    public virtual void Start()
    {
        Transform child;
        IEnumerator enumerator;
        // Enumerating the transform visits its direct children.
        enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Transform))
            {
                current = RuntimeServices.Coerce(current, typeof(Transform));
            }
            child = (Transform)current;
            // Children start hidden, or at the full 2.5 when the script begins in scaleDown mode.
            child.localScale = Vector3.zero;
            UnityRuntimeServices.Update(enumerator, child);
            if (scaleDown)
            {
                child.localScale = new Vector3(2.5f, 2.5f, 2.5f);
                UnityRuntimeServices.Update(enumerator, child);
            }
        }
        // The start-to-end distance is fixed here; the emblem appears only after the radius passes
        // it.
        bigDist = Vector3.Distance(startPoint.position, endPoint.position);
        emblemScale = emblemObj.localScale;
        // The emblem is hidden only when scaling up; when scaling down it shrinks from its current
        // scale.
        if (!scaleDown)
        {
            emblemObj.localScale = Vector3.zero;
        }
    }

    public virtual void Update()
    {
        // Frames of 0.1 s or longer do not count toward the wait, so one long hitch cannot use up
        // the delay.
        if (!(Time.unscaledDeltaTime >= 0.1f))
        {
            waitAmountCount += Time.unscaledDeltaTime;
        }
        if (!(waitAmountCount <= waitAmount))
        {
            didWait = true;
        }
        if (didWait)
        {
            ScaleStuff();
        }
    }

    public virtual void ScaleStuff()
    {
        Transform child;
        IEnumerator enumerator;
        // Example: radiusSpeed 5 with a start-to-end distance of 10 makes the emblem start growing
        // after 2 s of sweeping.
        radius += radiusSpeed * Time.unscaledDeltaTime;
        if (!(radius <= bigDist) && !scaleDown)
        {
            // The emblem grows at 1.5 times scaleSpeed per second and is clamped to its original
            // scale.
            emblemObj.localScale = emblemObj.localScale + new Vector3(scaleSpeed, scaleSpeed, scaleSpeed) * 1.5f * Time.unscaledDeltaTime;
            if (!(emblemObj.localScale.x <= emblemScale.x))
            {
                emblemObj.localScale = emblemScale;
            }
        }
        if (scaleDown)
        {
            emblemObj.localScale = emblemObj.localScale - new Vector3(scaleSpeed, scaleSpeed, scaleSpeed) * 1.5f * Time.unscaledDeltaTime;
            if (!(emblemObj.localScale.x >= 0f))
            {
                emblemObj.localScale = Vector3.zero;
            }
        }
        enumerator = UnityRuntimeServices.GetEnumerator(this.transform);
        while (enumerator.MoveNext())
        {
            object current = enumerator.Current;
            if (!(current is Transform))
            {
                current = RuntimeServices.Coerce(current, typeof(Transform));
            }
            child = (Transform)current;
            dist = Vector3.Distance(child.position, startPoint.position);
            UnityRuntimeServices.Update(enumerator, child);
            if (!scaleDown)
            {
                if (!(dist >= radius))
                {
                    // Children inside the radius grow by scaleSpeed per second and are capped at
                    // 2.5 below.
                    child.localScale = child.localScale + new Vector3(scaleSpeed, scaleSpeed, scaleSpeed) * Time.unscaledDeltaTime;
                    UnityRuntimeServices.Update(enumerator, child);
                    // Switching to scaleDown resets the radius and the wait, so the shrink sweep
                    // restarts from startPoint after 0.4 s.
                    if (!(endPoint.localScale.x <= 2.5f))
                    {
                        waitAmount = 0.4f;
                        didWait = false;
                        waitAmountCount = 0f;
                        scaleDown = true;
                        radius = 0f;
                    }
                    if (!(child.localScale.x <= 2.5f))
                    {
                        child.localScale = new Vector3(2.5f, 2.5f, 2.5f);
                        UnityRuntimeServices.Update(enumerator, child);
                    }
                }
            }
            else
            {
                if (!(dist >= radius))
                {
                    child.localScale = child.localScale - new Vector3(scaleSpeed, scaleSpeed, scaleSpeed) * Time.unscaledDeltaTime;
                    UnityRuntimeServices.Update(enumerator, child);
                }
                // Destroying the parent also destroys this object with it.
                if (!(endPoint.localScale.x >= 0f))
                {
                    if (cursorToEnable)
                    {
                        cursorToEnable.gameObject.SetActive(true);
                    }
                    UnityEngine.Object.Destroy(this.transform.parent.gameObject);
                }
            }
        }
    }
}
