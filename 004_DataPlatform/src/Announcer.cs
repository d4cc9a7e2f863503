/*
 * Holds inspector-assigned announcer clips, one array per game event such as a touchdown, streak,
 * slam dunk, own goal or a win for either side. The class has no logic, so the code that plays
 * announcements chooses clips from these arrays.
 */
using UnityEngine;

public class Announcer : MonoBehaviour {
	public AudioClip[] videoballSounds;
	public AudioClip[] touchdownSounds;
	public AudioClip[] touchdownStreakSounds;
	public AudioClip[] touchdownSuperStreakSounds;
	public AudioClip[] slamdunkSounds;
	public AudioClip[] grandSlamSounds;
	public AudioClip[] homerunSounds;
	public AudioClip[] jamSounds;
	public AudioClip[] downtownSounds;
	public AudioClip[] dribbleSounds;
	public AudioClip[] rallySounds;
	public AudioClip[] ownGoalSounds;
	public AudioClip[] doubleSounds;
	public AudioClip[] tripleSounds;
	public AudioClip[] getReadySounds;
	public AudioClip[] hexSounds;

    //Player Flavor
	public AudioClip[] thatsVBSounds;
	public AudioClip[] westSideWinsSounds;
	public AudioClip[] eastSideWinsSounds;
	public AudioClip[] tieSounds;
}
