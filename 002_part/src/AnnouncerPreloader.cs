/*
 * Loads each announcer resource listed by announcerSelector once at Awake and keeps the results in
 * a static array, so they stay referenced.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class announcerPreloader : MonoBehaviour
{
    [NonSerialized]
    public static UnityScript.Lang.Array holdIt;

    public virtual void Awake()
    {
        holdIt = new UnityScript.Lang.Array();
        TrackData[] announcers = announcerSelector.GetAnnouncerList();
        for (int i = 0; i < Extensions.get_length(announcers); i++)
        {
            var t = Resources.Load(announcers[i].address);
            holdIt.push(t);
        }
    }

    public virtual void Main() {}
}
