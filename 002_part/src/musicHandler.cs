/*
 * Keeps one music player alive across scenes and chooses what its AudioSource plays. Awake loads
 * the shuffle track list once. Each Update waits out the intro delay, or swaps clips when the
 * static MusicRefresh flag coincides with a change of Globals.WhichSong. In shuffle mode on song
 * 1, it fades the current track out and picks a random one not yet played in the current round.
 * SetShuffleState restarts that round, SetMusicPuzzle records each shuffled pick, and every frame
 * rewrites the source volume from the static currentMusicVolume.
 */
using UnityEngine;
using System.Collections.Generic;

public class musicHandler : MonoBehaviour
{
    /// <summary>
    /// Singleton set in Awake; SetShuffleState writes its shuffle fields through it rather than
    /// through this.
    /// </summary>
    public static musicHandler Instance;
    public AudioClip musicPuzzle;
    public TrackData musicPuzzleTrackData;
    public AudioClip musicVB;
    public AudioClip musicMenu;
    public AudioClip musicCredits;
    public AudioClip titleSong;
    public AudioClip endSong;
    /// <summary>
    /// Static request to reload the clip. It only takes effect in a frame where Globals.WhichSong
    /// differs from oldSongHolder, and MusicRefreshFunction clears it.
    /// </summary>
    public static bool MusicRefresh;
    /// <summary>
    /// The WhichSong value seen at the end of the previous Update.
    /// </summary>
    public int oldSongHolder;
    public bool noMusic;
    public bool shuffleMode;
    public float shuffleFadeTime = 3.0f;
    public bool finishedSongWhileShuffling;
    /// <summary>
    /// Realtime at which the current shuffled track started, used to time its fade-out.
    /// </summary>
    public float shuffleSongPlayedTime;
    public static float currentMusicVolume;
    private AudioClip vidoeballJingle;
    private TrackData[] completeTrackData;
    /// <summary>
    /// Tracks not yet played in the current shuffle round; null until first needed.
    /// </summary>
    public TrackData[] noRepeatTrackData;
    private float introWaitCount;
    public string time;

    public virtual void Awake()
    {
        // A second copy destroys its own object, so the first instance and its loaded track list
        // are the ones kept across scene loads.
        if (Instance)
            Destroy(this.gameObject);
        else
        {
            Instance = this;
            TextAsset trackList = (TextAsset)Resources.Load("shuffletracks");
            // Each line of the resource becomes one TrackData, built from that line's
            // comma-separated fields.
            string[] trackLines = trackList.text.Split('\n');
            completeTrackData = new TrackData[trackLines.Length];
            for (int i = 0; i < trackLines.Length; i++)
                completeTrackData[i] = new TrackData(trackLines[i].Split(','));
            DontDestroyOnLoad(this.gameObject);
        }
    }

    public virtual void Start()
    {
        transform.parent = null;
        if (noMusic)
            return;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().clip = musicPuzzle;
        currentMusicVolume = SfxManager.GetMusicVolume();
        GetComponent<AudioSource>().volume = currentMusicVolume;
        GetComponent<AudioSource>().Play();
    }

    public virtual void Update()
    {
        // While music is off, IntroWait may switch it on; the second check then lets this same
        // frame carry on.
        if (noMusic)
            IntroWait();
        if (noMusic)
            return;
        // Both must hold in one frame. oldSongHolder is updated at the end of every Update, so a
        // song change made without the flag is absorbed, and a flag set later does nothing until
        // WhichSong changes again.
        if (MusicRefresh && Globals.WhichSong != oldSongHolder)
            MusicRefreshFunction();

        float fadeAmount = 1;
        if (shuffleMode && Globals.WhichSong == 1 && !Globals.ChallengeMode && !timerScript.forceEnd)
        {
            GetComponent<AudioSource>().loop = true;
            float timeLeft = 0;
            if (GetComponent<AudioSource>().clip != null)
                timeLeft = GetComponent<AudioSource>().clip.length + shuffleFadeTime - (Time.realtimeSinceStartup - shuffleSongPlayedTime);
            if (timeLeft < shuffleFadeTime)
            {
                // Because the source loops, this fade plays over the start of the clip's repeat.
                fadeAmount = Mathf.Min(timeLeft / shuffleFadeTime, 1);
                finishedSongWhileShuffling = true;
            }
            if (timeLeft <= 0)
                GetComponent<AudioSource>().Stop();

            // A new track is picked only after the old one has stopped and the finish flag is set.
            // SetShuffleState(true) presets that flag.
            if (!GetComponent<AudioSource>().isPlaying && finishedSongWhileShuffling)
            {
                if (noRepeatTrackData == null)
                    noRepeatTrackData = (TrackData[])completeTrackData.Clone();

                int pickIndex = Random.Range(0, noRepeatTrackData.Length);
                TrackData pickedTrack = noRepeatTrackData[pickIndex];
                SetMusicPuzzle((AudioClip)Resources.Load(pickedTrack.address), pickedTrack);
                GetComponent<AudioSource>().clip = (AudioClip)Resources.Load(pickedTrack.address);
                GetComponent<AudioSource>().volume = currentMusicVolume;
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().Play();
                shuffleSongPlayedTime = Time.realtimeSinceStartup;
                finishedSongWhileShuffling = false;

                List<TrackData> remainingTracks;
                // When the pick was the last track of the round, the round restarts from the full
                // list minus that pick. With A, B and C the picks might run B, C, A, and the next
                // pick is then made from B and C.
                if (noRepeatTrackData.Length == 1)
                    remainingTracks = new List<TrackData>(completeTrackData);
                else
                    remainingTracks = new List<TrackData>(noRepeatTrackData);
                for (int i = 0; i < remainingTracks.Count; i++)
                {
                    // Only the first entry equal to the pick is removed.
                    if (object.Equals(remainingTracks[i], pickedTrack))
                    {
                        remainingTracks.RemoveAt(i);
                        noRepeatTrackData = remainingTracks.ToArray();
                        break;
                    }
                }
            }
        }
        else
            GetComponent<AudioSource>().loop = true;

        // Applied every frame, so a fadeAmount of 1 outside the fade window restores full volume.
        GetComponent<AudioSource>().volume = currentMusicVolume * fadeAmount;
        oldSongHolder = Globals.WhichSong;
    }

    public virtual void MusicRefreshFunction()
    {
        if (noMusic)
            return;
        MusicRefresh = false;
        // Values 1 to 6 select a clip; any other value keeps the current clip but still restarts
        // it.
        if (Globals.WhichSong == 1)
            GetComponent<AudioSource>().clip = musicPuzzle;
        if (Globals.WhichSong == 2)
            GetComponent<AudioSource>().clip = musicVB;
        if (Globals.WhichSong == 3)
            GetComponent<AudioSource>().clip = titleSong;
        if (Globals.WhichSong == 4)
            GetComponent<AudioSource>().clip = endSong;
        if (Globals.WhichSong == 5)
            GetComponent<AudioSource>().clip = musicMenu;
        if (Globals.WhichSong == 6)
            GetComponent<AudioSource>().clip = musicCredits;
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().Play();
    }

    public virtual void SetShuffleState(bool shouldShuffle)
    {
        Instance.shuffleMode = shouldShuffle;
        Instance.finishedSongWhileShuffling = shouldShuffle;
        // Turning shuffle on clears the puzzle clip and, with the preset finish flag, lets the
        // next Update pick a track.
        if (shouldShuffle)
        {
            Instance.musicPuzzle = null;
            Instance.musicPuzzleTrackData = null;
        }
        // Either way the round restarts as a copy of the full track list.
        noRepeatTrackData = (TrackData[])completeTrackData.Clone();
    }

    public virtual void SetMusicPuzzle(AudioClip newClip, TrackData newData)
    {
        // Shuffle calls this with each picked track, so a refresh to song 1 plays the last
        // shuffled clip.
        musicPuzzle = newClip;
        musicPuzzleTrackData = newData;
    }

    /// <summary>
    /// Stops the music and drops its clip; a repeat call finds nothing left to release.
    /// </summary>
    public virtual void PurgeAudioSource()
    {
        AudioSource source = GetComponent<AudioSource>();
        source.Stop();
        source.clip = null;
    }

    public virtual void IntroWait()
    {
        // Frames of 0.1 s or longer are not counted, so a stall does not shorten the wait. Music
        // starts after more than 4 + TitleStripDidWaitAmount seconds of shorter frames.
        if (Time.unscaledDeltaTime < 0.1f)
            introWaitCount += Time.unscaledDeltaTime;
        if (introWaitCount > 4 + Globals.TitleStripDidWaitAmount)
            noMusic = false;
    }
}
