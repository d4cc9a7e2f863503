/*
 * Drops pooled "BulletTrail" pieces behind a moving bullet every trailSpacing units and links them
 * into a chain for bulletTrailObj to shrink along. Each new piece becomes the previous piece's
 * nextTrailObj and receives that piece as its prevTrailObj. It also gets this bullet as bulletObj,
 * the shrink and zip speeds, and its target scale. Colour follows the bullet's player: players one
 * and three select P1OverFloor, two and four select P2OverFloor.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletTrailMaker : MonoBehaviour
{
    public float trailSpacing = 0.5f;

    public float trailScale = 0.4f;

    public float circleShrinkSpeed = 3f;

    public float trailZipSpeed = 15f;

    public Transform bulletTrailPrefab;

    private float dist;

    private Vector3 oldPos;

    private Transform prevTrailObj;

    private bulletTrailObj trailObjScript;

    private colorScript trailObjColorScript;

    public colorScript myColorScript;

    public virtual void OnEnable()
    {
        // Resetting the chain state means a reused bullet starts a new chain instead of linking to
        // pieces from its previous use.
        oldPos = transform.position;
        prevTrailObj = null;
        trailObjScript = null;
        trailObjColorScript = null;
    }

    public virtual void Update()
    {
        dist = Vector3.Distance(oldPos, transform.position);
        // Example: with spacing 0.5, moving 0.6 places a piece. oldPos updates before the pool
        // fetch, so when the pool is empty that interval gets no piece.
        if (!(dist <= trailSpacing))
        {
            oldPos = transform.position;
            GameObject poolObj = ObjectPool.current.GetPoolObj("BulletTrail");
            if (poolObj == null)
            {
                MonoBehaviour.print("bullet trail pool was empty.");
                return;
            }
            // Each piece goes one unit behind the bullet, with a fixed rotation of -90 degrees
            // about x.
            poolObj.transform.position = transform.position + transform.forward * -1f;
            poolObj.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
            poolObj.SetActiveRecursively(true);
            // Links the previous piece forward to this one; the first piece after OnEnable has no
            // predecessor.
            if (trailObjScript != null)
            {
                trailObjScript.nextTrailObj = poolObj.transform;
            }
            trailObjScript = (bulletTrailObj)poolObj.GetComponent(typeof(bulletTrailObj));
            trailObjScript.prevTrailObj = prevTrailObj;
            prevTrailObj = poolObj.transform;
            trailObjScript.bulletObj = gameObject.transform;
            trailObjScript.shrinkSpeed = circleShrinkSpeed;
            trailObjScript.trailZipSpeed = trailZipSpeed;
            trailObjScript.initialScale = new Vector3(trailScale, trailScale, trailScale);
            trailObjColorScript = (colorScript)poolObj.GetComponent(typeof(colorScript));
            if (myColorScript.PlayerOne || myColorScript.PlayerThree)
            {
                trailObjColorScript.P1OverFloor = true;
                trailObjColorScript.P2OverFloor = false;
            }
            if (myColorScript.PlayerTwo || myColorScript.PlayerFour)
            {
                trailObjColorScript.P2OverFloor = true;
                trailObjColorScript.P1OverFloor = false;
            }
            // All player flags are cleared, so the piece's colour comes only from the floor flags
            // set above.
            trailObjColorScript.PlayerOne = false;
            trailObjColorScript.PlayerTwo = false;
            trailObjColorScript.PlayerThree = false;
            trailObjColorScript.PlayerFour = false;
            trailObjColorScript.makeLighter = false;
        }
    }
}
