/*
 * Lets the player step through announcers read from the "announcerlist" text resource, shows the
 * chosen name, and replaces the announcer object held by SfxManager. The list is parsed on first
 * use into a static array shared by every instance, and the chosen index is restored from
 * VideoballPrefs at Awake and written back on destroy. Each change of index starts a coroutine
 * that loads the prefab asynchronously and then swaps it in. A static loading flag makes Next and
 * Previous ignore input while a load is pending.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class announcerSelector : MonoBehaviour
{
    public TextMesh announcerDisplay;
    public int announcerIndex;

    [NonSerialized]
    public static TrackData[] announcerList;
    [NonSerialized]
    private static string announcerIndexKey = "ANNOUNCER_INDEX";

    public GameObject loadingEmblem;

    [NonSerialized]
    public static bool isAnnouncerLoading;

    public static void SetSavedAnnouncerIndex(int val) => VideoballPrefs.SetInt(announcerIndexKey, val);

    public static int GetSavedAnnouncerIndex() => VideoballPrefs.GetInt(announcerIndexKey, 1);

    public static TrackData[] GetAnnouncerList()
    {
        // Parses only on first use; later calls return the cached static array.
        if (RuntimeServices.op_Equality(announcerList, (System.Array) null)) LoadAnnouncerList();
        return announcerList;
    }

    public static void LoadAnnouncerList()
    {
        TextAsset asset = (TextAsset) Resources.Load("announcerlist");
        // Each line is one entry, split on commas: "a,b" gives address a and name b, while a line
        // without a comma uses its text for both.
        string[] nameList = asset.text.Split("\n"[0]);
        announcerList = new TrackData[nameList.Length];
        for (int i = 0; i < Extensions.get_length(nameList); i++) announcerList[i] = new TrackData(nameList[i].Split(","[0]));
    }

    public virtual void Awake() => GetAnnouncerIndexAndLoad();

    public virtual void GetAnnouncerIndexAndLoad()
    {
        announcerList = GetAnnouncerList();
        // The default saved index is 1, and it is clamped to the last entry: a saved 5 with 3
        // entries gives 2.
        announcerIndex = Mathf.Min(VideoballPrefs.GetInt(announcerIndexKey, 1), Extensions.get_length(announcerList) - 1);
        StartCoroutine(LoadIndexedAnnouncer(quiet: true));
    }

    public virtual void OnDestroy()
    {
        VideoballPrefs.SetInt(announcerIndexKey, announcerIndex);
        VideoballPrefs.Save();
    }

    public virtual void Next()
    {
        if (isAnnouncerLoading) return;
        // Clamps at the ends instead of wrapping; an unchanged index starts no load.
        LoadAnnouncer(Mathf.Min(announcerIndex + 1, announcerList.Length - 1));
    }

    public virtual void Previous()
    {
        if (isAnnouncerLoading) return;
        LoadAnnouncer(Mathf.Max(announcerIndex - 1, 0));
    }

    string GetCurrentAnnouncerAddress() => announcerList[announcerIndex].address;

    string GetCurrentAnnouncerName() => announcerList[announcerIndex].name;

    void PlayAnnouncerPreview() => SfxManager.PlayRandomGetReadyForVideoball();

    void LoadAnnouncer(int newAnnouncerIndex)
    {
        if (newAnnouncerIndex != announcerIndex)
        {
            announcerIndex = newAnnouncerIndex;
            StartCoroutine(LoadIndexedAnnouncer(quiet: false));
        }
    }

    IEnumerator LoadIndexedAnnouncer(bool quiet)
    {
        Announcer lastAnnouncer = SfxManager.Instance().announcer;
        if (announcerDisplay != null) announcerDisplay.text = GetCurrentAnnouncerName();

        // Set before the first yield so Next and Previous are blocked for the whole load.
        isAnnouncerLoading = true;
        if (loadingEmblem != null) loadingEmblem.SetActive(true);

        ResourceRequest request = Resources.LoadAsync<GameObject>(GetCurrentAnnouncerAddress());
        yield return request;
        GameObject announcerPrefab = (GameObject) request.asset;
        if (announcerPrefab == null)
        {
            // If the chosen address yields no prefab, entry 0 is loaded instead.
            request = Resources.LoadAsync<GameObject>(announcerList[0].address);
            yield return request;
            announcerPrefab = (GameObject) request.asset;
        }

        isAnnouncerLoading = false;
        if (loadingEmblem != null) loadingEmblem.SetActive(false);

        // The old announcer is destroyed only after the new prefab has loaded, so the previous one
        // stays in place during the load.
        if (SfxManager.Instance().announcer != null) Destroy(SfxManager.Instance().announcer.gameObject);
        
        GameObject announcerGameObject = Instantiate(announcerPrefab);
        // Keeps the announcer alive across scene loads, since SfxManager holds it.
        DontDestroyOnLoad(announcerGameObject.gameObject);
        SfxManager.Instance().announcer = (Announcer) announcerGameObject.GetComponent(typeof(Announcer));
        // Awake passes quiet as true, so entering the menu plays no preview.
        if (!quiet) PlayAnnouncerPreview();
    }

    public virtual void Main() {}
}
