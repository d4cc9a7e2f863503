/// <summary>
/// Each class is one serializable bot action. Execute turns a single decision into calls on the
/// BotBrain it is given, and GetString builds a readable label from the action's settings. The
/// movement actions share one pattern: cancel charging, set a destination mirrored by the bot's
/// side, set full throttle, then move or, once close, face a far point on x. The targeting actions
/// ask BotBrain for a ball, barrier or opponent and attack it. If nothing is found they fall back
/// to DoNothing, and the ball variants also print a message, showing it on the bot when
/// ShowBotBehavior is set.
/// </summary>
[System.Serializable]
public class DoNothing : GambitAction {

	public override void Execute (BotBrain botBrain) {
		botBrain.DoNothing ();
	}

	public override string GetString () {
		return "DoNothing()";
	}
}

[System.Serializable]
public class RunAway : GambitAction {
	/// <summary>
	/// Heads for x = -10 on the left side and x = +10 otherwise, the mirror of RunHome.
	/// </summary>
	public override void Execute (BotBrain botBrain) {

		// Clears any charge in progress before moving.
		botBrain.botShoot.botCharging = false;
		
		if (botBrain.botMove.sideLeft)
			botBrain.destination = new UnityEngine.Vector3 (-10, 0, 0);
		else
			botBrain.destination = new UnityEngine.Vector3 (10, 0, 0);
		
		botBrain.throttle = 1;
		// Comparing squared length avoids a square root: 25 means the bot moves until it is within
		// 5 units, then only turns toward x = -100 or +100. Example: at (-7,0,0) with destination
		// (-10,0,0) the squared distance is 9, so it only faces.
		if ((botBrain.destination - botBrain.transform.position).sqrMagnitude > 25.0f)
			botBrain.MoveToDestination (false);
		else
			if (botBrain.botMove.sideLeft)
				botBrain.FaceTarget(new UnityEngine.Vector3 (-100, 0, 0));
			else
				botBrain.FaceTarget(new UnityEngine.Vector3 (100, 0, 0));
	}

	public override string GetString () {
		return "RunAway()";
	}
}

[System.Serializable]
public class RunCoords : GambitAction {
	/// <summary>
	/// Coordinates are relative to the bot's side: x is negated for the right side and y is stored
	/// in world z with its sign flipped.
	/// </summary>
	public int xPosition;
	public int yPosition;

	public RunCoords (int x) {
		xPosition = x;
		yPosition = 0;
	}

	public RunCoords (int x, int y) {
		xPosition = x;
		yPosition = y;
	}

	public override void Execute (BotBrain botBrain) {
		// Clamps into -34..34 and -19..19 and writes the result back into the fields, so GetString
		// reports the clamped values. Example: RunCoords(40, -25) becomes (34, -19), and on the
		// right side the destination is (-34, 0, 19).
		if (xPosition >= 35)
			xPosition = 34;
		else if (xPosition <= -35)
			xPosition = -34;

		if (yPosition >= 20)
			yPosition = 19;
		else if (yPosition <= -20)
			yPosition = -19;

		botBrain.botShoot.botCharging = false;

		if (botBrain.botMove.sideLeft)
			botBrain.destination = new UnityEngine.Vector3(xPosition, 0, -yPosition);
		else
			botBrain.destination = new UnityEngine.Vector3(-xPosition, 0, -yPosition);

		botBrain.throttle = 1;
		// Same 5-unit arrival rule as RunAway.
		if ((botBrain.destination - botBrain.transform.position).sqrMagnitude > 25.0f)
			botBrain.MoveToDestination (false);
		else
			if (botBrain.botMove.sideLeft)
				botBrain.FaceTarget(new UnityEngine.Vector3 (-100, 0, 0));
			else
				botBrain.FaceTarget(new UnityEngine.Vector3 (100, 0, 0));
	}
	
	public override string GetString () {
		return "RunCoords(" + xPosition + "," + yPosition + ")";
	}
}

[System.Serializable]
public class RunHome : GambitAction {
	public override void Execute (BotBrain botBrain) {

		botBrain.botShoot.botCharging = false;

		// Mirror of RunAway: the left side goes to x = +10 and the right side to x = -10.
		if (botBrain.botMove.sideLeft)
			botBrain.destination = new UnityEngine.Vector3 (10, 0, 0);
		else
			botBrain.destination = new UnityEngine.Vector3 (-10, 0, 0);
		
		botBrain.throttle = 1;
		if ((botBrain.destination - botBrain.transform.position).sqrMagnitude > 25.0f)
			botBrain.MoveToDestination (false);
		else
			if (botBrain.botMove.sideLeft)
				botBrain.FaceTarget(new UnityEngine.Vector3 (-100, 0, 0));
			else
				botBrain.FaceTarget(new UnityEngine.Vector3 (100, 0, 0));
	}

	public override string GetString () {
        return "RunHome()";
    }
}

[System.Serializable]
public class ShootBallNearestOpponentGoal : GambitAction {
	public int chargeLevel;
	public bool doAddNoise;
	/// <summary>
	/// Zone filter passed to GetBallNearestGoal; it stays "Any" unless the zone constructor
	/// received Home, Opponent or Neutral.
	/// </summary>
	public string zone;

	public ShootBallNearestOpponentGoal (int withLevel) {
		chargeLevel = withLevel;
		doAddNoise = true;
		zone = "Any";
	}

	public ShootBallNearestOpponentGoal (int withLevel, bool noise) {
		chargeLevel = withLevel;
		doAddNoise = noise;
		zone = "Any";
	}

	public ShootBallNearestOpponentGoal (int withLevel, string whichZone) {
		chargeLevel = withLevel;
		doAddNoise = true;
		
		// Only the three listed names are kept; anything else, including "Any" itself, is logged
		// and falls back to "Any".
		if (whichZone != "Home" && whichZone != "Opponent" && whichZone != "Neutral") {
			UnityEngine.Debug.Log("You told a bot to shoot a ball in zone \"" + whichZone + "\" which is not \"Home\", \"Opponent\", or \"Neutral\". lol");
			zone = "Any";
		} else
			zone = whichZone;
	}

	public override void Execute (BotBrain botBrain) {
		// The first argument is false here and true in the own-goal variant, and zone narrows the
		// candidates. A null result means no matching ball, which leads to DoNothing and a console
		// message.
		UnityEngine.GameObject selectedBall = botBrain.GetBallNearestGoal(false, zone);
		if (selectedBall != null)
			botBrain.AttackBall(selectedBall, chargeLevel, doAddNoise);
		else {
			botBrain.DoNothing ();
			string realStr = "(ShootBallNearestOpponentGoal) no ball found!!!";
			Boo.Lang.Builtins.print (realStr);
			if (SetVariables.ShowBotBehavior)
				botBrain.ShowText (realStr);
		}
	}

	public override string GetString () {
		return "ShootBallNearestOpponentGoal(" + chargeLevel + ", doAddNoise: " + doAddNoise + ", zone: " + zone + ")";
	}
}

[System.Serializable]
public class ShootBallNearestOwnGoal : GambitAction {
	public int chargeLevel;
	public bool doAddNoise;
	public string zone;

	public ShootBallNearestOwnGoal (int withLevel) {
		chargeLevel = withLevel;
		doAddNoise = true;
		// The fallback zone in this class is "All", while the opponent-goal variant uses "Any".
		zone = "All";
	}

	public ShootBallNearestOwnGoal (int withLevel, bool noise) {
		chargeLevel = withLevel;
		doAddNoise = noise;
		zone = "All";
	}

	public ShootBallNearestOwnGoal (int withLevel, string whichZone) {
		chargeLevel = withLevel;
		doAddNoise = true;

		// Same three-name check as the opponent-goal constructor, but falling back to "All".
		if (whichZone != "Home" && whichZone != "Opponent" && whichZone != "Neutral") {
			UnityEngine.Debug.Log("You told a bot to shoot a ball in zone \"" + whichZone + "\" which is not \"Home\", \"Opponent\", or \"Neutral\". lol");
			zone = "All";
		} else
			zone = whichZone;
	}

	public override void Execute (BotBrain botBrain) {
		UnityEngine.GameObject selectedBall = botBrain.GetBallNearestGoal(true, zone);
		if (selectedBall != null)
			botBrain.AttackBall(selectedBall, chargeLevel, doAddNoise);
		else {
			botBrain.DoNothing ();
			string realStr = "(ShootBallNearestOwnGoal) no ball found!!!";
			Boo.Lang.Builtins.print (realStr);
			if (SetVariables.ShowBotBehavior)
				botBrain.ShowText (realStr);
		}
	}

	public override string GetString () {
		return "ShootBallNearestOwnGoal(" + chargeLevel + ", doAddNoise: " + doAddNoise + ", zone: " + zone + ")";
	}
}

[System.Serializable]
public class ShootBallSecondNearestOpponentGoal : GambitAction {
	public int chargeLevel;
	public bool doAddNoise;
	
	public ShootBallSecondNearestOpponentGoal (int withLevel) {
		chargeLevel = withLevel;
		doAddNoise = true;
	}
	
	public ShootBallSecondNearestOpponentGoal (int withLevel, bool noise) {
		chargeLevel = withLevel;
		doAddNoise = noise;
	}
	
	public override void Execute (BotBrain botBrain) {
		// Same found-or-log handling as the nearest-goal ball actions, with no zone filter.
		UnityEngine.GameObject selectedBall = botBrain.GetBallSecondNearestGoal(false);
		if (selectedBall != null)
			botBrain.AttackBall(selectedBall, chargeLevel, doAddNoise);
		else {
			botBrain.DoNothing ();
			string realStr = "(ShootBallSecondNearestOpponentGoal) no ball found!!!";
			Boo.Lang.Builtins.print (realStr);
			if (SetVariables.ShowBotBehavior)
				botBrain.ShowText (realStr);
		}
	}
	
	public override string GetString () {
		return "ShootBallSecondNearestOpponentGoal(" + chargeLevel + ", doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootBallSecondNearestOwnGoal : GambitAction {
	public int chargeLevel;
	public bool doAddNoise;
	
	public ShootBallSecondNearestOwnGoal (int withLevel) {
		chargeLevel = withLevel;
		doAddNoise = true;
	}
	
	public ShootBallSecondNearestOwnGoal (int withLevel, bool noise) {
		chargeLevel = withLevel;
		doAddNoise = noise;
	}
	
	public override void Execute (BotBrain botBrain) {
		UnityEngine.GameObject selectedBall = botBrain.GetBallSecondNearestGoal(true);
		if (selectedBall != null)
			botBrain.AttackBall(selectedBall, chargeLevel, doAddNoise);
		else {
			botBrain.DoNothing ();
			string realStr = "(ShootBallSecondNearestOwnGoal) no ball found!!!";
			Boo.Lang.Builtins.print (realStr);
			if (SetVariables.ShowBotBehavior)
				botBrain.ShowText (realStr);
		}
	}
	
	public override string GetString () {
		return "ShootBallSecondNearestOwnGoal(" + chargeLevel + ", doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootBallSpawning : GambitAction {
	public UnityEngine.Transform ballSpawner;
	/// <summary>
	/// Both spawner references are found by the "spawner" tag in Awake and again on every Execute.
	/// </summary>
	public octSegParent octSegParentScript;
	
	int chargeLevel;
	int timeToSpawn;
	/// <summary>
	/// Set once this action has moved the bot toward the spawner; nothing here resets it, so it
	/// carries over between Execute calls on the same instance.
	/// </summary>
	bool destination;
	float finalChargeTime;
	bool eu;
	
	public bool doAddNoise;

	public ShootBallSpawning (int withLevel) {

		if (eu) {
		} else {
			eu = true;
		}
		chargeLevel = withLevel;
		doAddNoise = true;
	}
	
	public ShootBallSpawning (int withLevel, bool noise) {

		if (eu) {
		} else {
			eu = true;
		}
		chargeLevel = withLevel;
		doAddNoise = noise;
	}
	
	public virtual void Awake () {
		
		// FindWithTag returns null when no object has the "spawner" tag, so the chained call
		// throws in that case.
		octSegParentScript = (octSegParent)UnityEngine.GameObject.FindWithTag("spawner").GetComponent(typeof (octSegParent));
		ballSpawner = UnityEngine.GameObject.FindWithTag ("spawner").transform;
	}
	
	
	public override void Execute (BotBrain botBrain) {

		bool falsewherever = true;
		// Repeating the lookup each call picks up whichever spawner currently holds the tag.
		octSegParentScript = (octSegParent)UnityEngine.GameObject.FindWithTag("spawner").GetComponent(typeof (octSegParent));
		ballSpawner = UnityEngine.GameObject.FindWithTag ("spawner").transform;
		
		//bases out the amount of force to use based on the chargeLevel used
		if (chargeLevel == 1)
			timeToSpawn = 10;
		else if (chargeLevel == 2)
			timeToSpawn = 5;
		else
			timeToSpawn = 0;
		
		
		
		
		
		// Shooting runs only while charging is already on, and the charging state set further down
		// is read here on the next Execute, not this one. Every branch aims at the spawner and the
		// middle one also turns to face it. timeToSpawn is 10 for charge 1, 5 for charge 2 and 0
		// otherwise, compared against the spawner's alphaAmount.
		if (botBrain.botShoot.botCharging == falsewherever)             
		{
			if (octSegParentScript.alphaAmount > timeToSpawn) //evaluates if the alphaAmount of the spawer is greater than the time needed based on the chargeLevel
				botBrain.ShootAtTarget(ballSpawner.position, chargeLevel);  //if the number determining when the ball will spawn is greater than the amount of time to spawn, the target will be set
			else if ((octSegParentScript.alphaAmount > 30 && destination== falsewherever) || (octSegParentScript.alphaAmount == 0 && destination== falsewherever))                                                              //if that number is less than the amount of time to spawn it will the bot will shoot
			{
				botBrain.ShootAtTarget(ballSpawner.position, chargeLevel);	//this makes the bots shoot
				botBrain.FaceTarget(ballSpawner.position);	//this one is to make them face target
			}
			else
				botBrain.ShootAtTarget(ballSpawner.position, chargeLevel);
		}
		
		
		
		//the following is to evaluate whether we ened to stop charging or not. If we do, it breaks.
		if ((botBrain.goal.tag == "rightwall" && botBrain.thisV3.x > (ballSpawner.position.x)) || (botBrain.goal.tag == "leftwall" && botBrain.thisV3.x < (ballSpawner.position.x)))
		{
			// Example: with the goal tagged rightwall and the bot's x greater than the spawner's,
			// charging stays on within 35 units of the origin; in every other case the radius is
			// 10.
			botBrain.botShoot.botCharging = (UnityEngine.Vector3.Distance(botBrain.transform.position, UnityEngine.Vector3.zero) < 35);
			Boo.Lang.Builtins.print("in charging position" + botBrain.botShoot.botCharging);
		}
		else
			botBrain.botShoot.botCharging = (UnityEngine.Vector3.Distance(botBrain.transform.position, UnityEngine.Vector3.zero) < 10);
		
		
		
		if (botBrain.botMove.sideLeft)
			botBrain.destination = ballSpawner.position + new UnityEngine.Vector3 (10, 0, 0);  //the 10 moves us in the way, for breaking, if the bots are too close
		else
			botBrain.destination = ballSpawner.position + new UnityEngine.Vector3 (-10, 0, 0);
		
		botBrain.throttle = 1;
		
		UnityEngine.Vector3 distance_check = botBrain.destination - botBrain.transform.position;            //so we dont need to run the magnitude more than once.  if we are closer than 8, don't do jack shit
		// 64 is 8 squared: within 8 units the bot stops moving, but the shooting and charging
		// steps above still ran this call.
		if (distance_check.sqrMagnitude > 64)
		{
			botBrain.MoveToDestination (false);
			destination= true;
		}
	}
	
	public override string GetString () {
		return "ShootBallSpawning(" + chargeLevel + ", doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootBarrierNearestOpponentGoal : GambitAction {
	public bool doAddNoise;

	public ShootBarrierNearestOpponentGoal () {
		doAddNoise = true;
	}

	public ShootBarrierNearestOpponentGoal (bool noise) {
		doAddNoise = noise;
	}

	/// <summary>
	/// Unlike the ball actions, a missing barrier only falls back to DoNothing, with no message.
	/// </summary>
	public override void Execute (BotBrain botBrain) {
		UnityEngine.GameObject selectedBarrier = botBrain.GetBarrierNearestGoal (false);
		if (selectedBarrier != null)
			botBrain.AttackBarrier (selectedBarrier, doAddNoise);
		else
			botBrain.DoNothing();
	}

	public override string GetString () {
		return "ShootBarrierNearestOpponentGoal(doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootBarrierNearestOwnGoal : GambitAction {
	public bool doAddNoise;
	
	public ShootBarrierNearestOwnGoal () {
		doAddNoise = true;
	}
	
	public ShootBarrierNearestOwnGoal (bool noise) {
		doAddNoise = noise;
	}
	
	public override void Execute (BotBrain botBrain) {
		// true here, false in the opponent-goal barrier variant.
		UnityEngine.GameObject selectedBarrier = botBrain.GetBarrierNearestGoal (true);
		if (selectedBarrier != null)
			botBrain.AttackBarrier (selectedBarrier, doAddNoise);
		else
			botBrain.DoNothing();
	}
	
	public override string GetString () {
		return "ShootBarrierNearestOwnGoal(doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootNearestBall : GambitAction {
	public int chargeLevel;
	public bool doAddNoise;

	public ShootNearestBall (int withLevel) {
		chargeLevel = withLevel;
		doAddNoise = true;
	}

	public ShootNearestBall (int withLevel, bool noise) {
		chargeLevel = withLevel;
		doAddNoise = noise;
	}

	public override void Execute (BotBrain botBrain) {
		// Nearest ball with no goal or zone filter, with the same found-or-log handling as the
		// other ball actions.
		UnityEngine.GameObject selectedBall = botBrain.GetNearestBall();
		if (selectedBall != null)
			botBrain.AttackBall(selectedBall, chargeLevel, doAddNoise);
		else {
			botBrain.DoNothing ();
			string realStr = "(ShootNearestBall) no ball found!!!";
			Boo.Lang.Builtins.print (realStr);
			if (SetVariables.ShowBotBehavior)
				botBrain.ShowText (realStr);
		}
	}

	public override string GetString () {
		return "ShootNearestBall(doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootNearestBarrier : GambitAction {
	public bool doAddNoise;

	public ShootNearestBarrier () {
		doAddNoise = true;
	}

	public ShootNearestBarrier (bool noise) {
		doAddNoise = noise;
	}

	public override void Execute (BotBrain botBrain) {
		UnityEngine.GameObject selectedBarrier = botBrain.GetNearestBarrier ();
		if (selectedBarrier != null)
			botBrain.AttackBarrier(selectedBarrier, doAddNoise);
		else
			botBrain.DoNothing();
	}

	public override string GetString () {
		return "ShootNearestBarrier(doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootNearestOpponent : GambitAction {
	public bool doAddNoise;

	public ShootNearestOpponent () {
		doAddNoise = true;
	}

	public ShootNearestOpponent (bool noise) {
		doAddNoise = noise;
	}

	public override void Execute (BotBrain botBrain) {
		// Same found-or-DoNothing pattern as the barrier actions.
		UnityEngine.GameObject selectedOpponent = botBrain.GetNearestOpponent ();
		if (selectedOpponent != null)
			botBrain.AttackOpponent (selectedOpponent, doAddNoise);
		else
			botBrain.DoNothing();
	}

	public override string GetString () {
		return "ShootNearestOpponent(doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootOpponentNearestOpponentGoal : GambitAction {
	public bool doAddNoise;
	
	public ShootOpponentNearestOpponentGoal () {
		doAddNoise = true;
	}
	
	public ShootOpponentNearestOpponentGoal (bool noise) {
		doAddNoise = noise;
	}
	
	public override void Execute (BotBrain botBrain) {
		// false here, true in ShootOpponentNearestOwnGoal.
		UnityEngine.GameObject selectedOpponent = botBrain.GetOpponentNearestGoal (false);
		if (selectedOpponent != null)
			botBrain.AttackOpponent (selectedOpponent, doAddNoise);
		else
			botBrain.DoNothing();
	}
	
	public override string GetString () {
		return "ShootOpponentNearestOpponentGoal(doAddNoise: " + doAddNoise + ")";
	}
}

[System.Serializable]
public class ShootOpponentNearestOwnGoal : GambitAction {
	public bool doAddNoise;
	
	public ShootOpponentNearestOwnGoal () {
		doAddNoise = true;
	}
	
	public ShootOpponentNearestOwnGoal (bool noise) {
		doAddNoise = noise;
	}
	
	public override void Execute (BotBrain botBrain) {
		UnityEngine.GameObject selectedOpponent = botBrain.GetOpponentNearestGoal (true);
		if (selectedOpponent != null)
			botBrain.AttackOpponent (selectedOpponent, doAddNoise);
		else
			botBrain.DoNothing();
	}
	
	public override string GetString () {
		return "ShootOpponentNearestOwnGoal(doAddNoise: " + doAddNoise + ")";
	}
}
