/*
 * On its first Update, destroys every number object except the current player's. The player number
 * comes from teamPick, or from teamzHighlight when useAlt is set, and doOnce keeps this from
 * repeating.
 */
using UnityEngine;

public class numbersShow : MonoBehaviour
{
    public teamPick teamPickScript;
    public teamzHighlight alternateScript;
    public bool useAlt;
    public Transform[] numberObjs;
    private bool doOnce;

    public virtual void Start() {}

    public virtual void Update()
    {
        if (!doOnce && !useAlt)
        {
            doOnce = true;
            for (int i = 0; i < numberObjs.Length; i++)
            {
                // Index i holds player i + 1, so whichPlayer 2 keeps numberObjs[1].
                if (i + 1 != teamPickScript.whichPlayer)
                {
                    Destroy(numberObjs[i].gameObject);
                }
            }
        }
        if (!doOnce && useAlt)
        {
            doOnce = true;
            for (int i = 0; i < numberObjs.Length; i++)
            {
                if (i + 1 != alternateScript.whichPlayer)
                {
                    Destroy(numberObjs[i].gameObject);
                }
            }
        }
    }
}
