/*
 * When the game has exactly two players, the attached TextMesh's text is replaced with a dash at
 * Start.
 */
using UnityEngine;

public class TextHider : MonoBehaviour{

    public virtual void Start ()
    {
        if(Globals.numberOfPlayers == 2)
        { 
            TextMesh text = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;
            text.text = "-";
        }
    } 
}
