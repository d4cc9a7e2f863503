/*
 * Marks a leaderboard row by turning on this object's renderer and moving it to the row's z plus
 * 1.5, keeping x and y unchanged. Hide only turns the renderer off.
 */
using UnityEngine;

public class LBPlayerHighlight : MonoBehaviour {
    public void HighlightEntry( float z )
    {
        GetComponent<Renderer>().enabled = true;
        transform.position = new Vector3( transform.position.x, transform.position.y, z + 1.5f );
    }

    public void Hide()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
