/*
 * Node of a menu navigated in four directions: each item links to neighbours and names methods,
 * sent with SendMessage and the triggering menuCursor as argument, for executing, cursor entry,
 * cursor exit and each direction of movement. Entry and exit toggle the highlight object and a
 * white text-color override on colorScript. Direction calls return the item to move to, passing
 * over inactive neighbours. Items start unhighlighted from Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class menuItem : MonoBehaviour
{
    [SerializeField]
    public menuItem leftItem;
    [SerializeField]
    public menuItem rightItem;
    [SerializeField]
    public menuItem upItem;
    [SerializeField]
    public menuItem downItem;
    [SerializeField]
    public GameObject highlight;
    [SerializeField]
    public colorScript textColor;
    [SerializeField]
    public MonoBehaviour scriptToExecute;
    [SerializeField]
    public string methodToExecute;
    [SerializeField]
    public MonoBehaviour leftScript;
    [SerializeField]
    public string leftMethod;
    [SerializeField]
    public MonoBehaviour rightScript;
    [SerializeField]
    public string rightMethod;
    [SerializeField]
    public MonoBehaviour upScript;
    [SerializeField]
    public string upMethod;
    [SerializeField]
    public MonoBehaviour downScript;
    [SerializeField]
    public string downMethod;
    [SerializeField]
    public MonoBehaviour cursorOffScript;
    [SerializeField]
    public string cursorOffMethod;
    [SerializeField]
    public MonoBehaviour cursorOnScript;
    [SerializeField]
    public string cursorOnMethod;

    public virtual void Awake() => HighlightOff();

    public virtual void Start() {}

    public virtual void HighlightOn()
    {
        if (highlight) highlight.SetActive(true);
        if (textColor)
        {
            textColor.colorOverride = true;
            // The override color is white while highlighted; colorRefresh is set here and in
            // HighlightOff, so both changes are flagged.
            textColor.colorToOverride = Color.white;
            textColor.colorRefresh = true;
        }
    }

    public virtual void HighlightOff()
    {
        if (highlight) highlight.SetActive(false);
        if (textColor)
        {
            textColor.colorOverride = false;
            textColor.colorRefresh = true;
        }
    }

    public virtual void Execute(menuCursor cursor)
    {
        // SendMessage looks the method up by name on the target's GameObject; with default options
        // a missing receiver logs an error.
        if (scriptToExecute != null) scriptToExecute.SendMessage(methodToExecute, cursor);
    }

    public virtual void OnCursorOver(menuCursor cursor)
    {
        HighlightOn();
        if (cursorOnScript) cursorOnScript.SendMessage(cursorOnMethod, cursor);
    }

    public virtual void OnCursorOff(menuCursor cursor)
    {
        HighlightOff();
        if (cursorOffScript) cursorOffScript.SendMessage(cursorOffMethod, cursor);
    }

    public virtual menuItem up(menuCursor cursor)
    {
        if (upScript) upScript.SendMessage(upMethod, cursor);
        // An inactive neighbour is passed over by asking it for its own up neighbour, and its
        // upScript also fires; null is returned when no neighbour is linked.
        if (upItem != null && !upItem.gameObject.activeSelf)
        {
            return upItem.up(cursor);
        }
        return upItem;
    }

    public virtual menuItem down(menuCursor cursor)
    {
        if (downScript) downScript.SendMessage(downMethod, cursor);
        // Same rule as up: inactive neighbours are passed over downward.
        if (downItem != null && !downItem.gameObject.activeSelf)
        {
            return downItem.down(cursor);
        }
        return downItem;
    }

    public virtual menuItem left(menuCursor cursor)
    {
        if (leftScript) leftScript.SendMessage(leftMethod, cursor);
        // Same rule leftward; letter rows linked into a ring rely on this.
        if (leftItem != null && !leftItem.gameObject.activeSelf)
        {
            return leftItem.left(cursor);
        }
        return leftItem;
    }

    public virtual menuItem right(menuCursor cursor)
    {
        if (rightScript) rightScript.SendMessage(rightMethod, cursor);
        // Same rule rightward.
        if (rightItem != null && !rightItem.gameObject.activeSelf)
        {
            return rightItem.right(cursor);
        }
        return rightItem;
    }

    public virtual void Main() {}
}
