/*
 * Music track picker. TrackData holds an address and display name parsed from a comma-split line,
 * with factories for the off, random and non-stop entries whose names are localized. trackSelector
 * builds its list at Awake as the random and non-stop entries followed by one entry per line of
 * trackListText; Next and Previous clamp through it, and LoadTrack plays the choice on
 * musicHandler's AudioSource. Static lastSelectedIndex and lastPlayedIndex carry the choice
 * between instances, and OnDisable passes the shuffle state to musicHandler.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class TrackData
{
    public string address;
    public string name;

    [NonSerialized]
    public static string off = "off";
    [NonSerialized]
    public static string random = "random";
    [NonSerialized]
    public static string shuffle = "non-stop";

    public TrackData()
    {
        address = off;
        name = off;
    }

    public TrackData(string[] initVal)
    {
        // String.Split always returns at least one element, so lines parsed from text never reach
        // this branch.
        if (initVal.Length == 0)
        {
            address = off;
            name = LocalizationManager.Instance().GetLocalizedWordForKey("musicOff");
        }
        else if (initVal.Length == 1)
        {
            address = initVal[0];
            name = initVal[0];
        }
        else
        {
            // Fields beyond two are ignored: "a,b,c" gives address a and name b.
            address = initVal[0];
            name = initVal[1];
        }

    }

    public static TrackData OffTrack()
    {
        string name = LocalizationManager.Instance().GetLocalizedWordForKey("musicOff");
        return new TrackData(new string[] {off, name});
    }

    public static TrackData RandomTrack()
    {
        string name = LocalizationManager.Instance().GetLocalizedWordForKey("randomTrack");
        return new TrackData(new string[] {random, name});
    }

    public static TrackData ShuffleTrack()
    {
        string name = LocalizationManager.Instance().GetLocalizedWordForKey("nonstopTrack");
        return new TrackData(new string[] {shuffle, name});
    }
}

[Serializable]
public class trackSelector : MonoBehaviour
{
    [NonSerialized]
    public static int lastSelectedIndex;
    [NonSerialized]
    public static int lastPlayedIndex;

    /// <summary>
    /// GetRandomTrack never picks the last two entries of the list.
    /// </summary>
    int excludeFromRandom = 2;
    public TrackSelectionMode mode;
    public TextAsset trackListText;
    public int trackNumber;
    TrackData[] utilityTracks;
    int offIndex;
    int randomIndex;
    public TrackData[] trackData;
    public AudioSource MusicPlayer;
    public TextMesh TrackDisplay;
    public AudioClip normalTrack;
    AudioClip selectedTrack;

    public virtual void OnDisable()
    {
        if (mode == TrackSelectionMode.Pause)
        {
            // In Pause mode, when random is current and the last played entry was not random,
            // GetValue picks a concrete clip that is played at once, with its track data cleared.
            if (trackData[trackNumber].address == TrackData.random && trackData[lastPlayedIndex].address != TrackData.random)
            {
                AudioClip value = GetValue();
                musicHandler.Instance.musicPuzzle = value;
                musicHandler.Instance.musicPuzzleTrackData = null;
                musicHandler.Instance.GetComponent<AudioSource>().clip = value;
                musicHandler.Instance.GetComponent<AudioSource>().Play();
            }

            lastPlayedIndex = trackNumber;
        }
        musicHandler.Instance.SetShuffleState(ShuffleSelected());
    }

    public virtual void Awake()
    {
        // Random sits at index 0 and non-stop at 1; the off entry is not in this list.
        utilityTracks = new TrackData[] {TrackData.RandomTrack(), TrackData.ShuffleTrack()};
        offIndex = -1;
        randomIndex = 0;
        string[] nameList = trackListText.text.Split("\n"[0]);
        trackData = new TrackData[nameList.Length + utilityTracks.Length];
        for (int i = 0; i < utilityTracks.Length; i++) trackData[i] = utilityTracks[i];
        for (int i = 0; i < Extensions.get_length(nameList); i++) trackData[i + utilityTracks.Length] = new TrackData(nameList[i].Split(","[0]));
    }

    public virtual void Start()
    {
        if (musicHandler.Instance) normalTrack = musicHandler.Instance.GetComponent<AudioSource>().clip;

        trackNumber = lastPlayedIndex;
        // A last selection of non-stop (index 1) wins over the last played index.
        if (lastSelectedIndex == 1) trackNumber = lastSelectedIndex;
        if (TrackDisplay) TrackDisplay.text = trackData[trackNumber].name;
    }

    public virtual void TurnOff()
    {
        musicHandler.Instance.GetComponent<AudioSource>().Stop();
        // Turning off also saves a music volume of 0; LoadTrack never calls TurnOn.
        SfxManager.SetAndSaveMusicVolume(0);
    }

    public virtual void TurnOn() => SfxManager.SetAndSaveMusicVolume(1f);

    public virtual void LoadCurrentTrack() => LoadTrack(trackNumber);

    public virtual void LoadTrack(int trackNumber)
    {
        if (TrackDisplay) TrackDisplay.text = trackData[trackNumber].name;
        if (trackData[trackNumber].address == TrackData.off) TurnOff();
        else if (trackData[trackNumber].address == TrackData.random || trackData[trackNumber].address == TrackData.shuffle) PlayNormalTrack();
        else
        {
            selectedTrack = (AudioClip) Resources.Load(trackData[trackNumber].address);
            // Only a different clip restarts playback, so reselecting the playing track leaves it
            // running.
            if (musicHandler.Instance && selectedTrack != musicHandler.Instance.GetComponent<AudioSource>().clip)
            {
                musicHandler.Instance.SetMusicPuzzle(selectedTrack, trackData[trackNumber]);
                musicHandler.Instance.GetComponent<AudioSource>().clip = selectedTrack;
                musicHandler.Instance.GetComponent<AudioSource>().Play();
            }
        }
        // Recorded for every choice, off and utility entries included.
        lastSelectedIndex = trackNumber;
    }

    public virtual void Next()
    {
        trackNumber = Mathf.Min(trackNumber + 1, trackData.Length - 1);
        LoadTrack(trackNumber);
    }

    public virtual void Previous()
    {
        int minIndex = 0;
        trackNumber = Mathf.Max(trackNumber - 1, minIndex);
        LoadTrack(trackNumber);
    }

    public virtual AudioClip GetValue()
    {
        AudioClip returnMe;

        // Off returns a null clip but still counts as the last played entry.
        if (trackData[trackNumber].address == TrackData.off)
        {
            lastPlayedIndex = trackNumber;
            returnMe = null;
        }
        else if (trackData[trackNumber].address == TrackData.random || trackData[trackNumber].address == TrackData.shuffle) returnMe = GetRandomTrack();
        else
        {
            lastPlayedIndex = trackNumber;
            // Loads the clip if LoadTrack has not yet run for this choice.
            if (selectedTrack == null) LoadTrack(trackNumber);
            returnMe = selectedTrack;
        }

        return returnMe;
    }

    public virtual AudioClip GetRandomTrack()
    {
        // The integer maximum of Random.Range is exclusive: with 10 entries the pick is 2 to 7,
        // skipping both the utility entries and the last two.
        int randomTrackNumber = UnityEngine.Random.Range(utilityTracks.Length, trackData.Length - excludeFromRandom);
        lastPlayedIndex = randomTrackNumber;
        return Resources.Load(trackData[randomTrackNumber].address) as AudioClip;
    }

    public virtual void PlayNormalTrack()
    {
        // Only a different clip is assigned and restarted.
        if (musicHandler.Instance.GetComponent<AudioSource>().clip != normalTrack)
        {
            musicHandler.Instance.GetComponent<AudioSource>().clip = normalTrack;
            musicHandler.Instance.GetComponent<AudioSource>().Play();
        }
    }

    public virtual bool ShuffleSelected() => trackData[trackNumber].address == TrackData.shuffle;
    public virtual void Main() {}
}
