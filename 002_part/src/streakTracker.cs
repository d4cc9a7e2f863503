// Goals in a row by one id (a player or a team); any other scorer restarts the count.
[System.Serializable]
public class streakTracker {
	public int streakLength { get; private set; }
	private int streakHolder = -1;

	public virtual void ExtendStreak(int id) {
		if (id == streakHolder) {
			streakLength++;
		} else {
			streakHolder = id;
			streakLength = 1;
		}
	}

	// An own goal ends the streak of the one who scored it (or of the team scored on).
	public virtual void OwnGoalStreakCheck(int id) {
		if (id == streakHolder) {
			streakHolder = -1;
			streakLength = 0;
		}
	}
}
