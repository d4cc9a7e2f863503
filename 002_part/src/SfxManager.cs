/*
 * Plays sound effects and announcer lines through one shared AudioSource and keeps the sound,
 * voice and music volume settings. Announcer calls go through PlayNonOverlappingClip: a clip plays
 * at once when the previous one is nearly over, and otherwise waits in a queue that Update drains
 * one clip at a time. Scoring calls first check the score limit, then either send an RPC in
 * networked play or call their Local variant, which picks a random clip from the loaded Announcer.
 * The Instant variants skip the queue and play even while Time.timeScale is 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SfxManager : MonoBehaviour {
	
	/// <summary>
	/// Set by Awake on the first SfxManager to wake, or by Instance() when it finds or creates one;
	/// every static play method reaches the component through it.
	/// </summary>
	private static SfxManager instance;
	
	public AudioClip barrierDie ;
	public AudioClip barrierSound ;
	public AudioClip barrierHit ;
	
	public AudioClip blackHoleSound;
	
	public AudioClip blingSound ;
	
	public AudioClip bulletSound1 ;
	public AudioClip bulletSound2 ;
	public AudioClip bulletSound3 ;
	
	public AudioClip bulletHitsPlayer ;
	
	public AudioClip bulletOnBullet ;
	public AudioClip bulletFire1;
	public AudioClip bulletFire2;
	public AudioClip bulletFire3;
	
	public AudioClip	chargeSound1 ;
	public AudioClip 	chargeSound2 ;
	public AudioClip 	chargeSound3 ;
	public AudioClip	chargeSound4 ;
	public AudioClip 	chargeSound5 ;
	public AudioClip 	chargeSound6 ;
	public AudioClip	chargeSound7 ;
	public AudioClip 	chargeSound8 ;
	public AudioClip 	chargeSound9 ;
	public AudioClip	chargeSound10 ;
	public AudioClip 	chargeSound11 ;
	public AudioClip 	chargeSound12 ;
	public AudioClip	chargeSound13 ;
	public AudioClip 	chargeSound14 ;
	public AudioClip 	chargeSound15 ;
	public AudioClip	chargeSound16 ;
	public AudioClip 	chargeSound17 ;
	public AudioClip 	chargeSound18 ;
	
	public AudioClip clip ;
	
	public AudioClip collisionSound ;
	
	public AudioClip explodeStroidSound ;

	public AudioClip sound7 ;
	public AudioClip sound6 ;
	public AudioClip sound5 ;
	public AudioClip sound4 ;
	
	public AudioClip sound3 ;
	public AudioClip sound2 ;
	public AudioClip sound1 ;
	public AudioClip soundGo ;
	
	public AudioClip spiked;
	
	public AudioClip wallBonk ;
	public AudioClip whooshSound;
	
	public AudioClip makeAsteroid;
	
	public AudioClip playerReady;
	public AudioClip getReady;
	
	public AudioClip menuSelect ;
	public AudioClip menuBack ;
	public AudioClip menuUpDown ;
	
	public AudioClip jingle ;
	public AudioClip pumpUpJingle;
	public AudioClip endGameJingle;
	public AudioClip finalSmash;
	
	public AudioClip pause;
	public AudioClip clickPop;
	public AudioClip orchestra;
	
	/// <summary>
	/// When no announcer is assigned in the inspector, Start loads one from Resources using the
	/// saved announcer index.
	/// </summary>
	public Announcer announcer;
	
	/// <summary>
	/// Holds clips that arrived while another clip was still playing; Update plays them in arrival
	/// order. The queue has no size limit.
	/// </summary>
	private Queue<AudioClip> audioClipQueue = new Queue<AudioClip> ();
	/// <summary>
	/// Seconds left before the next queued clip may start. It starts at 0, so the first clip plays
	/// at once, and it drops below zero while idle.
	/// </summary>
	private float lastClipTime;

	/// <summary>
	/// Used when no saved volume exists and when a negative volume is passed to a setter.
	/// </summary>
	public static float defaultAudioVolume = 0.5f;
	
	/// <summary>
	/// The next clip may start this many seconds before the current one ends, but never earlier
	/// than overlapProportionalAmount of the current clip's length before its end.
	/// </summary>
	public float overlapFlatAmount = 0.2f;
	public float overlapProportionalAmount = 0.1f;
	
	/// <summary>
	/// Returns the shared instance and creates it on demand. It first looks for a scene object
	/// named "SfxManager", and if none exists it instantiates the "SfxManager" prefab from
	/// Resources.
	/// </summary>
	public static SfxManager Instance () {
		
		if (instance == null) {
			
			GameObject myGameObg = GameObject.Find ("SfxManager");
			if (myGameObg) instance = myGameObg.GetComponent<SfxManager> ();
		
			if (!instance) {
				Object obj = Resources.Load ("SfxManager");
				GameObject go = (GameObject)GameObject.Instantiate (obj);
				instance = go.GetComponent <SfxManager> ();
				// Start is called right away so that myAudioSource and announcer are set before
				// the caller uses the new instance.
				instance.Start ();
			}
		}
		return instance;
	}
	
	/// <summary>
	/// The single source used by PlayClip; every clip played here replaces whatever this source was
	/// playing.
	/// </summary>
	AudioSource myAudioSource;
	
	public AudioSource[] playerAudioSources;
	public AudioSource[] playerAnnouncerAudioSources;
	
	/// <summary>
	/// Player numbers start at 1, so player 1 maps to element 0; a player number outside the
	/// array's range throws.
	/// </summary>
	public virtual AudioSource GetAudioSourceForPlayer (int player) {
		return playerAudioSources[player-1];
	} 
	
	public virtual AudioSource GetAnnouncerAudioSourceForPlayer (int player) {
		return playerAnnouncerAudioSources[player-1];
	} 


	/// <summary>
	/// The first instance claims the static slot and survives scene loads.
	/// </summary>
	public virtual void Awake () {
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
			return;
		} else if (instance != this) {
			// Only this SfxManager component is removed from a later duplicate; its GameObject
			// stays.
			Destroy (this);
			return;
		}
	}
	
	public virtual void Start () {
		myAudioSource = GetComponent<AudioSource>() as AudioSource;
		if (announcer == null) {
			
			// Looks up the resource path of the announcer chosen in the saved settings.
			string announcerResourcesPath = announcerSelector.GetAnnouncerList()[announcerSelector.GetSavedAnnouncerIndex()].address;
			
			Object obj = Resources.Load(announcerResourcesPath);
			// If that resource is missing, the saved choice is reset to entry 0 and the first
			// announcer is loaded instead.
			if (obj == null) {
				announcerSelector.SetSavedAnnouncerIndex(0);
				obj = Resources.Load(announcerSelector.GetAnnouncerList()[0].address);
			}
			
			GameObject go = (GameObject)GameObject.Instantiate (obj );
			announcer = go.GetComponent <Announcer> ();
			// The announcer object is kept across scene loads, like the manager itself.
			DontDestroyOnLoad (announcer.gameObject);
		}
	}

	/// <summary>
	/// Each flag makes its getter read the saved value only once; later calls return the cached
	/// Globals value.
	/// </summary>
	private static bool svLoaded = false;
	private static bool vvLoaded = false;
	private static bool mvLoaded = false;
	
	/// <summary>
	/// Clears the flags, so the next Get call reads each volume from VideoballPrefs again.
	/// </summary>
	public static void ResetLoadedStatus() {
		svLoaded = false;
		vvLoaded = false;
		mvLoaded = false;
	}
	
	/// <summary>
	/// On the first call, reads "SoundVolume" from prefs, defaulting to 0.5, and caches it in
	/// Globals.
	/// </summary>
	public static float GetSoundVolume () {
		if (svLoaded == false) {
			svLoaded = true;
			Globals.SoundVolume = VideoballPrefs.GetFloat("SoundVolume",defaultAudioVolume);
		}
		return Globals.SoundVolume;
	}
	
	public static float GetVoiceVolume () {
		if (vvLoaded == false) {
			vvLoaded = true;
			Globals.VoiceVolume = VideoballPrefs.GetFloat("VoiceVolume",defaultAudioVolume);
		}
		return Globals.VoiceVolume; 
	}
	
	public static float GetMusicVolume () {
		if (mvLoaded == false) {
			mvLoaded = true;
			Globals.MusicVolume = VideoballPrefs.GetFloat("MusicVolume",defaultAudioVolume);
		}
		return Globals.MusicVolume; 
	}
	
	/// <summary>
	/// A negative volume is replaced with 0.5, while 0 is kept. Values above 1 are not clamped. The
	/// value is saved to prefs and the cached Globals value is updated.
	/// </summary>
	public static void SetAndSaveSoundVolume(float vol){
		if (0 > vol) vol = defaultAudioVolume;
		VideoballPrefs.SetFloat("SoundVolume", vol);
		Globals.SoundVolume = vol;
	}
	
	public static void SetAndSaveMusicVolume(float vol){
		if (0 > vol) vol = defaultAudioVolume;
		VideoballPrefs.SetFloat("MusicVolume", vol);
		Globals.MusicVolume = vol;
	}
	
	public static void SetAndSaveVoiceVolume(float vol){
		if (0 > vol) vol = defaultAudioVolume;
		VideoballPrefs.SetFloat("VoiceVolume", vol);
		Globals.VoiceVolume = vol;
	}
	
	/// <summary>
	/// Counts the timer down with scaled time, so the queue does not advance while Time.timeScale
	/// is 0.
	/// </summary>
	public virtual void Update () {
		lastClipTime -= Time.deltaTime;
		
		// At most one queued clip starts per frame. Once the timer is within overlapFlatAmount of
		// zero, music is set back to full music volume.
		if (lastClipTime <= 0 && audioClipQueue.Count > 0) 
			PlayNonOverlappingClipHelper (audioClipQueue.Dequeue ());
		else if (lastClipTime <= overlapFlatAmount)
			musicHandler.currentMusicVolume = GetMusicVolume();
		
		// This runs after the step above, so while the game is paused in a non-networked game,
		// music is held at 30% of the music volume.
		if (Globals.GamePaused != 0 && !Globals.UnetMultiplayer) 
			musicHandler.currentMusicVolume = GetMusicVolume() * 0.3f;
	}
	
	// play a random clip from array
	public static void PlayRandomClipFromArrayInstant (AudioClip[] soundArray) {
		// An empty array plays nothing. The clip plays at once through PlayClip, bypassing the
		// queue and the overlap timer.
		if (soundArray.Length > 0) {
			int i = Random.Range(0, soundArray.Length);
			AudioClip clip = soundArray[i] as AudioClip;
			
			if (Time.timeScale != 0) 
				PlayClip(clip);
			else {
				// When time is frozen, timeScale is set to 1 only around the PlayClip call and is
				// then returned to exactly 0.
				Time.timeScale = 1;
				PlayClip(clip);
				Time.timeScale = 0;
			}
		}
	}
	
	/// <summary>
	/// Same random pick as above, but the clip goes through PlayNonOverlappingClip and may be
	/// queued.
	/// </summary>
	public static void PlayRandomClipFromArray (AudioClip[] soundArray) {
		if (soundArray.Length > 0) {
			int i = Random.Range(0, soundArray.Length);
			AudioClip clip = soundArray[i] as AudioClip;
			
			Instance().PlayNonOverlappingClip(clip);
		}
	}
	
	public static void PlayRandomClipFromArray (AudioClip[] soundArray, int whichPlayer) {
		if (soundArray.Length > 0) {
			int i = Random.Range(0, soundArray.Length);
			AudioClip clip = soundArray[i] as AudioClip;
			
			Instance ().PlayNonOverlappingClip (clip, whichPlayer);
		}
	}

	/// <summary>
	/// Clips here play at the voice volume, not the sound volume, and each call cuts off the clip
	/// already playing on the shared source.
	/// </summary>
	public static void PlayClip(AudioClip chosenClip) {
		Instance().myAudioSource.clip = chosenClip;
		Instance().myAudioSource.volume = SfxManager.GetVoiceVolume();
		Instance().myAudioSource.Play();
	}
	
	/// <summary>
	/// The player number is not used; the clip goes to the same shared source as the
	/// single-argument overload.
	/// </summary>
	public static void PlayClip (AudioClip chosenClip, int whichPlayer) {
		PlayClip (chosenClip);
	}
	
	/// <summary>
	/// When the timer has run out, the clip plays now and sets the timer again; otherwise it is
	/// queued for Update.
	/// </summary>
	public virtual void PlayNonOverlappingClip (AudioClip chosenClip) {
		// if we're far enough in the track to be safe, play the track
		if (lastClipTime <= 0) {
			PlayNonOverlappingClipHelper (chosenClip);
		}
			// add to queue, play later
			else 
				audioClipQueue.Enqueue (chosenClip);
	}

	/// <summary>
	/// Queued clips lose the player number; when Update plays them, it uses the single-argument
	/// helper.
	/// </summary>
	public virtual void PlayNonOverlappingClip (AudioClip chosenClip, int whichPlayer) {
		// if we're far enough in the track to be safe, play the track
		if (lastClipTime <= 0) {
			PlayNonOverlappingClipHelper (chosenClip, whichPlayer);
		}
		// add to queue, play later
		else 
			audioClipQueue.Enqueue (chosenClip);
	}
	
	public virtual void PlayNonOverlappingClipHelper (AudioClip clipToPlay) {
		// For a 3 s clip, the overlap is min(0.2, 0.3) = 0.2, giving a timer of 2.8 s. For a 1 s
		// clip, the overlap is min(0.2, 0.1) = 0.1, giving 0.9 s.
		lastClipTime = clipToPlay.length - Mathf.Min (overlapFlatAmount, clipToPlay.length * overlapProportionalAmount);
		PlayClip (clipToPlay);
	}

	public virtual void PlayNonOverlappingClipHelper (AudioClip clipToPlay, int whichPlayer) {
		lastClipTime = clipToPlay.length - Mathf.Min (overlapFlatAmount, clipToPlay.length * overlapProportionalAmount);
		PlayClip (clipToPlay, whichPlayer);
	}
	
	/// <summary>
	/// Plays only while both scores are below the limit, or when the limit is 0. Because &amp;&amp;
	/// binds tighter than ||, a limit of 5 with scores 4 and 5 plays nothing, while a limit of 0
	/// always plays.
	/// </summary>
	public static void PlayRandomTouchdown (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			// In networked play with a MessageSender present, an RPC is sent instead of playing
			// locally.
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomTouchdown();
			else PlayRandomTouchdownLocal();
		}
	}

	/// <summary>
	/// Picks a touchdown clip from the loaded announcer and sends it through the non-overlapping
	/// queue.
	/// </summary>
	public static void PlayRandomTouchdownLocal () {
		// add announcer ding
		if (Instance().announcer.touchdownSounds.Length > 0) PlayRandomClipFromArray(Instance().announcer.touchdownSounds);
	}

	public static void PlayRandomTouchdownStreak (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomTouchdownStreak(whichPlayer);
			else PlayRandomTouchdownStreakLocal(whichPlayer);
		}
	}

	public static void PlayRandomTouchdownStreakLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.touchdownStreakSounds, whichPlayer);
	}
	
	public static void PlayRandomTouchdownSuperStreak (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomTouchdownSuperStreak(whichPlayer);
			else PlayRandomTouchdownSuperStreakLocal(whichPlayer);
		}
	}

	public static void PlayRandomTouchdownSuperStreakLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.touchdownSuperStreakSounds, whichPlayer);
	}
	
	
	public static void PlayRandomSlamdunk (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomSlamdunk(whichPlayer);
			else PlayRandomSlamdunkLocal(whichPlayer);
		}
	}

	public static void PlayRandomSlamdunkLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.slamdunkSounds, whichPlayer);
	}
	
	public static void PlayRandomHomerun (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomHomerun(whichPlayer);
			else PlayRandomHomerunLocal(whichPlayer);
		}
	}

	public static void PlayRandomHomerunLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.homerunSounds, whichPlayer);
	}
	
	public static void PlayRandomGrandSlam (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomGrandSlam(whichPlayer);
			else PlayRandomGrandSlamLocal(whichPlayer);
		}
	}

	public static void PlayRandomGrandSlamLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.grandSlamSounds, whichPlayer);
	}
	
	public static void PlayRandomJam (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomJam(whichPlayer);
			else PlayRandomJamLocal(whichPlayer);
		}
	}

	public static void PlayRandomJamLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.jamSounds, whichPlayer);
	}

	public static void PlayRandomDowntown (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomDowntown(whichPlayer);
			else PlayRandomDowntownLocal(whichPlayer);
		}
	}

	public static void PlayRandomDowntownLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.downtownSounds, whichPlayer);
	}
	
	public static void PlayRandomDribble (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomDribble(whichPlayer);
			else PlayRandomDribbleLocal(whichPlayer);
		}
	}

	public static void PlayRandomDribbleLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.dribbleSounds, whichPlayer);
	}
	
	/// <summary>
	/// Uses the same score-limit guard as the other scoring calls, but takes no player number.
	/// </summary>
	public static void PlayRandomRally () {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomRally();
			else PlayRandomRallyLocal();
		}
	}

	public static void PlayRandomRallyLocal () {
		PlayRandomClipFromArray(Instance().announcer.rallySounds);
	}
	
	public static void PlayRandomOwnGoal (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomOwnGoal(whichPlayer);
			else PlayRandomOwnGoalLocal(whichPlayer);	
		}
	}

	public static void PlayRandomOwnGoalLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.ownGoalSounds, whichPlayer);	
	}
	
	public static void PlayRandomDouble (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomDouble(whichPlayer);
			else PlayRandomDoubleLocal(whichPlayer);
		}
	}

	public static void PlayRandomDoubleLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.doubleSounds, whichPlayer);
	}
	
	public static void PlayRandomTriple (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayRandomTriple(whichPlayer);
			else PlayRandomTripleLocal(whichPlayer);
		}
	}

	public static void PlayRandomTripleLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.tripleSounds, whichPlayer);
	}
	
	public static void PlayHexagoal (int whichPlayer) {
		// add announcer ding
		if (displayScores.P1Score < displayScores.ScoreLimit && displayScores.P2Score < displayScores.ScoreLimit || displayScores.ScoreLimit == 0) {
			if (Globals.UnetMultiplayer && MessageSender.Instance != null) MessageSender.Instance.CallRpc_PlayHexagoal(whichPlayer);
			else PlayHexagoalLocal(whichPlayer);
		}
	}

	public static void PlayHexagoalLocal (int whichPlayer) {
		PlayRandomClipFromArray(Instance().announcer.hexSounds, whichPlayer);
	}
	
	/// <summary>
	/// This and the calls below use the Instant path, so they play even while paused and do not
	/// wait for queued announcer lines.
	/// </summary>
	public static void PlayRandomVideoball() {
		PlayRandomClipFromArrayInstant(Instance().announcer.videoballSounds);
	}
	
	public static void PlayRandomGetReadyForVideoball () {
		PlayRandomClipFromArrayInstant(Instance().announcer.getReadySounds);
	}
	
	public static void PlayRandomThatsVideoball () {
		PlayRandomClipFromArrayInstant(Instance().announcer.thatsVBSounds);
	}
	
	public static void PlayRandomWestSideWins () {
		PlayRandomClipFromArrayInstant(Instance().announcer.westSideWinsSounds);
	}
	
	public static void PlayRandomEastSideWins () {
		PlayRandomClipFromArrayInstant(Instance().announcer.eastSideWinsSounds);
	}
	
	public static void PlayRandomTie () {
		PlayRandomClipFromArrayInstant(Instance().announcer.tieSounds);
	}
}
