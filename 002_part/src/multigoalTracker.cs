using UnityEngine;

[System.Serializable]
public class multigoalTracker : MonoBehaviour {
    [System.NonSerialized]
    public static multigoalTracker Instance;
	
	public int whoScored = -1;
	public int teamThatScored = -1;
	public int multigoalCounter = 0;

	public virtual void Awake() {
		Instance = this;
	}
	
	public virtual void Start() {
	}
	
	public virtual void Initialize() {
		ResetTracking();
	}
	
	/// <summary>
	/// Returns the run length of consecutive goals by one team; a goal by the other team restarts
	/// the count at 1.
	/// </summary>
	public virtual int GoalScored(int who, int team, asteroidHitSpikeBlackHole ball) {
		if (multigoalCounter > 0) {
			if (teamThatScored != team) {
				ResetTracking();
			}
		}
		
		multigoalCounter ++;
		whoScored = who;
		teamThatScored = team;
		return multigoalCounter;
		
	}

	public virtual void BallMovedToZone(FieldZone newZone) {
		if (multigoalCounter > 0) {
			// A run is cancelled when a ball enters the scoring team's own home zone.
			if (fieldZone.AbsoluteZoneToRelativeZone(teamThatScored ,newZone) == RelativeFieldZone.Homezone) { // if the ball is in the team that scored's zone they dont get credit
				ResetTracking();
			}
		}
	}

	public virtual void ResetTracking() {
		multigoalCounter = 0;
	}
	
	public virtual void Main() { }
}
