/*
 * Floating label that follows a player object and shows that player's initials for a set time. At
 * Awake each instance takes the first free slot of a shared six-slot static array; a seventh
 * instance is not registered. SetFollowObject sets the text and target, and Update follows the
 * target, or the spawn-time position when there is none, counting showTime down and hiding the
 * label at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class initialsInGameDisplay : MonoBehaviour
{
    public GameObject followObject;
    public GameObject spawnGraphic;
    public GameObject actualPlayer;
    public Vector3 startPosition;
    public TextMesh textMesh;
    public float showTime;

    [NonSerialized]
    public static initialsInGameDisplay[] collectionOfInstances = new initialsInGameDisplay[6];

    public virtual void Awake()
    {
        // Recorded once so the label can fall back here when no follow object is set.
        startPosition = this.transform.position;
        for (int i = 0; i < collectionOfInstances.Length; i++)
        {
            if (collectionOfInstances[i] == null)
            {
                collectionOfInstances[i] = this;
                break;
            }
        }
    }

    public virtual void SetFollowObject(int player, GameObject newFollowObject)
    {
        followObject = newFollowObject;
        // if player initials specified, show them
        if (!(Globals.GetPlayerInitials(player) == null) && !(Globals.GetPlayerInitials(player) == string.Empty))
            textMesh.text = Globals.GetPlayerInitials(player);
        else
        { // else show "PLAYER 1" or whatever
            // Without initials the label uses the localized format with the player number, e.g.
            // player 2 fills "2", and is hidden.
            string localizedPlayerText = LocalizationManager.Instance().GetLocalizedWordForKey("playerNumberFormat");
            textMesh.text = string.Format(localizedPlayerText, player.ToString());
            this.gameObject.SetActive(false);
        }
    }

    public virtual void Update()
    {
        if (followObject) this.transform.position = followObject.transform.position;
        else this.transform.position = startPosition;
        showTime -= Time.deltaTime;
        // The label hides once showTime reaches zero or below; ShowForTime must set a positive
        // time to show it again.
        if (!(showTime > 0)) this.gameObject.SetActive(false);
    }

    public virtual void ShowForTime(float timeToShow)
    {
        // Empty or null text keeps the label hidden, so players without initials show nothing.
        if (!(textMesh.text == null) && !(textMesh.text == string.Empty))
        {
            showTime = timeToShow;
            this.gameObject.SetActive(true);
        }
        else this.gameObject.SetActive(false);
    }

    public static void ShowInitials(int playerNumber) {}

    public static void ShowAllForTime(float timeToShow) {}

    public static void ShowPlayerForTime(int player, float timeToShow) {}

    public virtual void Main() {}
}
