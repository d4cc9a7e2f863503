/*
 * Declares a class with one in-session flag and an empty MonoBehaviour component.
 */
using UnityEngine;

public class IsInSessionArgs
{
    public bool isInSession;
};

public class XB1Storage : MonoBehaviour {
}
