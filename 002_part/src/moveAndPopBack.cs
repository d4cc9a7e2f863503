/*
 * Moves the object repeatedly from its start point toward the start plus relativeAdd, snapping
 * back and restarting whenever it arrives.
 */
using UnityEngine;

[System.Serializable]
public class moveAndPopBack : MonoBehaviour {
    public Vector3 position1;
    public Vector3 position2;
    public Vector3 relativeAdd;
    public float speed = 0.5f;
    private float amountSoFar;
    public bool overrideThing;
    public bool localMove;

    public virtual void Start() {
        position1 = transform.position;
        position2 = position1 + relativeAdd;
        // In local mode the endpoints are recomputed in parent space, replacing the world-space
        // values.
        if (localMove) {
            position1 = transform.localPosition;
            position2 = position1 + relativeAdd;
        }
    }

    public virtual void Update() {
        // speed is the fraction of the path covered per second, so the default 0.5 takes 2
        // seconds. Unscaled time is used unless overrideThing is set, which makes the motion
        // follow Time.timeScale.
        if (!overrideThing) amountSoFar += speed * Time.unscaledDeltaTime;
        if (overrideThing) amountSoFar += speed * Time.deltaTime;
        if (!localMove) {
            transform.position = Vector3.Lerp(position1, position2, amountSoFar);
            // Lerp clamps at 1, so once amountSoFar reaches 1 the position equals position2
            // exactly and the loop restarts.
            if (transform.position == position2) {
                transform.position = position1;
                amountSoFar = 0;
            }
        }
        if (localMove) {
            transform.localPosition = Vector3.Lerp(position1, position2, amountSoFar);
            if (transform.localPosition == position2) {
                transform.localPosition = position1;
                amountSoFar = 0;
            }
        }
    }

    public virtual void Main() { }
}
