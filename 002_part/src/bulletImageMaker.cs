/*
 * Leaves a chain of afterimage copies of imagePrefab behind a moving projectile, then retracts
 * them once the projectile is gone. While the parent exists, this object follows it and spawns a
 * copy each time it has moved more than maxDist, facing along the parent Rigidbody's velocity and
 * recorded in a 90-slot array. When the parent disappears, it adopts the recorded copies and
 * shrinks them, letting one more start each time a counter passes 1. It destroys itself once the
 * end of the chain is gone, or after about eight seconds. With forBullet3 it stays parented and
 * records nothing, so copies are only spawned.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletImageMaker : MonoBehaviour
{
    private float dist;

    /// <summary>
    /// Position at the last spawn check; spacing is measured from here, so the first copy appears
    /// once the object is more than maxDist from where it started.
    /// </summary>
    private Vector3 lastLocation;

    public float maxDist = 2;

    public Transform imagePrefab;

    public colorScript myColorScript;

    public bool white;

    public float shrinkSpeed = 1;

    public float goToNextSpeed = 1;

    public float setScale = 1;

    public bool forBullet3;

    /// <summary>
    /// Highest array index allowed to shrink; it rises by one each time zipCountCounter passes 1
    /// and is clamped to the last slot.
    /// </summary>
    private int zipCount;

    private float zipCountCounter;

    /// <summary>
    /// Fixed capacity of 90: once arrayCount reaches it, neither branch below spawns further
    /// copies.
    /// </summary>
    private Transform[] images = new Transform[90];

    private int arrayCount;

    private Transform parentObj;

    public bool preImage;

    public Transform image;

    /// <summary>
    /// Seconds since the parent was lost; above 8 the object destroys itself unless isAsteroid is
    /// set.
    /// </summary>
    private float killMeCount;

    public bool isAsteroid;

    public virtual void Start()
    {
        lastLocation = transform.position;
        // The parent is remembered before detaching, so the object can follow it in world space
        // without being destroyed with it. Once the parent is destroyed, the Unity null check on
        // parentObj turns false and the retract phase runs.
        parentObj = transform.parent;
        if (!forBullet3)
        {
            transform.parent = null;
        }
    }

    public virtual void Update()
    {
        int i;
        int j;
        colorScript imageColorScript;
        Transform circleTransform;
        colorScript circleColorScript;
        if (!forBullet3)
        {
            if (parentObj)
            {
                transform.position = parentObj.position;
            }
            if (!parentObj)
            {
                // Example: goToNextSpeed 1 lets one more copy begin shrinking roughly every
                // second; 4 lets about four per second.
                zipCountCounter += goToNextSpeed * Time.deltaTime;
                if (!(zipCountCounter <= 1f))
                {
                    zipCountCounter = 0;
                    zipCount++;
                    if (zipCount > images.Length - 1)
                    {
                        zipCount = images.Length - 1;
                    }
                }
            }
            if (!parentObj)
            {
                for (i = 0; i < images.Length; i++)
                {
                    if (images[i])
                    {
                        // Making the copies children means Unity destroys any still left when this
                        // object is destroyed.
                        images[i].parent = gameObject.transform;
                    }
                }
                for (j = 0; j < images.Length; j++)
                {
                    if (images[j] && j <= zipCount)
                    {
                        // Only copies up to zipCount shrink, so the shrink ripples outward from
                        // the first copy. Each axis loses shrinkSpeed per second: with setScale 1
                        // and shrinkSpeed 1, a copy vanishes about one second after its turn.
                        images[j].localScale = new Vector3(images[j].localScale.x - shrinkSpeed * Time.deltaTime, images[j].localScale.y - shrinkSpeed * Time.deltaTime, images[j].localScale.z - shrinkSpeed * Time.deltaTime);
                    }
                    if (images[j] && images[j].localScale.x < 0f)
                    {
                        UnityEngine.Object.Destroy(images[j].gameObject);
                        // The object destroys itself when the copy just removed sits at the end of
                        // the recorded chain, either in the last slot or followed by an empty one.
                        if (j + 1 >= images.Length || !images[j + 1])
                        {
                            UnityEngine.Object.Destroy(gameObject);
                        }
                    }
                }
                killMeCount += 1f * Time.deltaTime;
                if (!(killMeCount <= 8f) && !isAsteroid)
                {
                    UnityEngine.Object.Destroy(gameObject);
                }
            }
        }
        // Distance is measured even in forBullet3 mode, where the object stays parented and moves
        // with the parent.
        dist = Vector3.Distance(lastLocation, transform.position);
        // Spawning needs the parent because each copy's rotation comes from the parent Rigidbody's
        // velocity.
        if (!(dist <= maxDist) && parentObj)
        {
            if (white && arrayCount < images.Length)
            {
                image = (Transform)UnityEngine.Object.Instantiate(imagePrefab, transform.position, Quaternion.LookRotation(parentObj.GetComponent<Rigidbody>().velocity));
                if (!forBullet3)
                {
                    image.localScale = new Vector3(setScale, setScale, setScale);
                    if (arrayCount == 0)
                    {
                        // The first recorded copy starts at zero scale, so it is never visible and
                        // is removed as soon as shrinking drives it below zero.
                        image.localScale = Vector3.zero;
                    }
                    images[arrayCount] = image;
                    arrayCount++;
                }
                if (!preImage)
                {
                    // Unless preImage is set, the copy is moved one unit back along its own
                    // facing, behind the direction of travel.
                    image.position = image.position + image.forward * -1;
                }
            }
            if (!white && arrayCount < images.Length && parentObj)
            {
                image = (Transform)UnityEngine.Object.Instantiate(imagePrefab, transform.position, Quaternion.LookRotation(parentObj.GetComponent<Rigidbody>().velocity));
                if (!forBullet3)
                {
                    image.localScale = new Vector3(setScale, setScale, setScale);
                    if (arrayCount == 0)
                    {
                        image.localScale = Vector3.zero;
                    }
                    images[arrayCount] = image;
                    arrayCount++;
                }
                if (!preImage)
                {
                    image.position = image.position + image.forward * -1;
                }
                // The prefab needs a child named "circle20Sided" with a colorScript, because both
                // scripts are used below.
                imageColorScript = (colorScript)image.GetComponent(typeof(colorScript));
                circleTransform = image.FindChild("circle20Sided");
                circleColorScript = (colorScript)circleTransform.GetComponent(typeof(colorScript));
                // PlayerOne is cleared first, then each player flag set on myColorScript is
                // switched on for both the copy and its circle. Flags other than PlayerOne are
                // only ever set to true here.
                if (circleColorScript != null)
                {
                    imageColorScript.PlayerOne = false;
                    circleColorScript.colorOverride = false;
                    circleColorScript.PlayerOne = false;
                }
                if (myColorScript.PlayerOne)
                {
                    imageColorScript.PlayerOne = true;
                    circleColorScript.colorOverride = false;
                    circleColorScript.PlayerOne = true;
                }
                if (myColorScript.PlayerTwo)
                {
                    imageColorScript.PlayerTwo = true;
                    circleColorScript.colorOverride = false;
                    circleColorScript.PlayerTwo = true;
                }
                if (myColorScript.PlayerThree)
                {
                    imageColorScript.PlayerThree = true;
                    circleColorScript.colorOverride = false;
                    circleColorScript.PlayerThree = true;
                }
                if (myColorScript.PlayerFour)
                {
                    imageColorScript.PlayerFour = true;
                    circleColorScript.colorOverride = false;
                    circleColorScript.PlayerFour = true;
                }
            }
            // The reference point moves every time the distance threshold is crossed with a parent
            // present, even when the array is full and nothing was spawned.
            lastLocation = transform.position;
        }
    }
}
