/*
 * When bullet bending is on, eases the bullet's facing toward originObj's facing, then turns its
 * horizontal velocity to match the new facing.
 */
using System;
using UnityEngine;

[Serializable]
public class bulletRotAdjust : MonoBehaviour
{
    public Transform originObj;

    /// <summary>
    /// Strength of the pull: it starts at 3 and loses 6 per second, so bending stops after half a
    /// second.
    /// </summary>
    private float bendAmount = 3;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        float flatSpeed;
        Vector3 velocity;
        if (SetVariables.BendBullets)
        {
            if (originObj != null)
            {
                transform.forward = Vector3.Lerp(transform.forward, originObj.forward, bendAmount * Time.deltaTime);
            }
            bendAmount -= 6f * Time.deltaTime;
            if (bendAmount < 0f)
            {
                bendAmount = 0f;
            }
            // Horizontal speed is kept and only its direction changes; vertical velocity is
            // untouched. Example: velocity (3,0,4) has flat speed 5, and facing (0,0,1) turns it
            // into (0,0,5).
            flatSpeed = new Vector2(GetComponent<Rigidbody>().velocity.x, GetComponent<Rigidbody>().velocity.z).magnitude;
            velocity = GetComponent<Rigidbody>().velocity;
            velocity.x = transform.forward.x * flatSpeed;
            GetComponent<Rigidbody>().velocity = velocity;
            velocity = GetComponent<Rigidbody>().velocity;
            velocity.z = transform.forward.z * flatSpeed;
            GetComponent<Rigidbody>().velocity = velocity;
        }
    }
}
