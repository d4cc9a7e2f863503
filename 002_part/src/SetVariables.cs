/*
 * Copies a set of gameplay tuning values and feature switches from one scene component into static
 * fields, so that other code can read them without holding a reference to the component. Each
 * public instance field is an inspector-editable value, and each has a static twin whose name is
 * the same with a capital first letter. The first instance whose Start runs copies all of its
 * values across and raises a static flag. Any instance that starts after that, in the same scene
 * or a later one, changes nothing. Code that reads the statics before that first Start sees their
 * own initializers, or default values where they have none.
 */
using System;

using UnityEngine;

/// <summary>
/// Marked Serializable, though as a MonoBehaviour its public fields are already shown and saved by
/// the Unity inspector.
/// </summary>
[Serializable]
public class SetVariables : MonoBehaviour {

	/// <summary>
	/// The initializers here are only the starting values for a newly added component. The values
	/// saved on the scene object are what Start copies. When a default changes, the matching static
	/// initializer below should change too, or the two will differ before Start runs.
	/// </summary>
	public float thrustMod = 1.8f;
	public float tackledThrustMod = 1;
	public float dragMod = 1.6f;
	public float dragMod2 = 1.6f;
	public float angDragMod = 1.2f;
	public float bullet2Speed = 1.8f;
	public float bullet3Speed = 1.9f;
	public float bullet5Speed = 3.1f;
	public float bullet2Power = 1f;
	public float bullet3Power = 1f;
	public float bullet5Power = 0.5f;
	public float doubleSmackPower = 1;
	public float bulletKillSpeed = 3;
	public float chargeMod = 1f;
	public float suckMod = 0.5f;
	public float innerSuckMod = 1;
	public float outerSuckMod = 1;
	public int totalAsteroids = 10;
	public float asteroidWait = 10;
	public float playerFall = 1.5f;
	public float playerWait = 3f;
	public float kickSpeedLow = 25;
	public float bullet5Stick = 0.6f;
	public float barrierSuck = 1.1f;
	public int fieldSize = 1;
	public float chargeMod12 = 1;
	public float chargeMod23 = 2;
	public float chargeMod34 = 3;
	public float chargeMod45 = 4;
	public float chargeMod56 = 6;
	public float spinTime = 2;
	public float spinTimeVsPlayer = 2;
	public float spinTimeVsBullet1 = 2;
	public float spinTimeVsBullet2 = 2;
	public float spinTimeVsBullet3 = 2;
	public float spinTimeVsWall = 2;
	public float spinTimeVsSpikes = 2;
	public float spinTimeVsBall = 2;
	public float spinTimeVsKickedBall = 2;
	public float shakeMod = 1;
	public float goalExplosionSpeed = 1;
	public float oppositeDirBallStopSpeed = 3;
	public bool changeSchemes = false;
	public float playerRotSpeed = 160;
	public bool bendBullets = false;
	public bool makePreTrail = false;
	public bool penaltiesDeath = false;
	public bool tapToShoot = false;
	public float tapShotCooldown = .5f;
	public float playerBounciness = 0;
	public bool badgeNames = false;
	/// <summary>
	/// These three floats have no initializer, so a new component holds 0 until it is edited in the
	/// inspector.
	/// </summary>
	public float slamTrailSpeed;
	public float slamTrailSpeedGoaled;
	public float slamTrailSpeedSlowBall;
	/// <summary>
	/// Start hands these level lists to both the statics below and Globals, so both expose the same
	/// lists.
	/// </summary>
	public string[] levelSet1v1;
	public string[] levelSet2v2;
	public string[] levelSet3v3;
	public bool fewerOptions = false;
	public bool e3Build = false;
	public bool shufflePartyMode = false;
	public bool shotRecoil = false;
	public float shot1Recoil;
	public float shot2Recoil;
	public float shot3Recoil;
	public bool unlockChallengeLevels = false;
	public bool swapTeamsOnRematch = false;
	/// <summary>
	/// These two default to true here, but their statics have no initializer.
	/// DefaultShowPlayerMarkers and ShowBotBehavior therefore read false until Start copies them.
	/// </summary>
	public bool defaultShowPlayerMarkers = true;
	public bool showBotBehavior = true;
	public bool paxMode = false;
	public bool showGoalTypeDiagrams = false;

	/// <summary>
	/// None of these statics has an initializer, so they hold false, 0 or null until the first
	/// Start copies values in.
	/// </summary>
	public static bool ChangeSchemes;
	public static bool BendBullets;
	public static bool MakePreTrail;
	public static bool PenaltiesDeath;
	public static bool TapToShoot;
	public static float TapShotCooldown;
	public static float PlayerBounciness;
	public static bool BadgeNames;
	public static float SlamTrailSpeed;
	public static float SlamTrailSpeedGoaled;
	public static float SlamTrailSpeedSlowBall;
	public static string[] LevelSet1v1;
	public static string[] LevelSet2v2;
	public static string[] LevelSet3v3;
	public static bool FewerOptions;
	public static bool E3Build;
	public static bool ShufflePartyMode;
	public static bool ShotRecoil;
	public static float Shot1Recoil;
	public static float Shot2Recoil;
	public static float Shot3Recoil;
	public static bool UnlockChallengeLevels;
	public static bool SwapTeamsOnRematch;
	public static bool DefaultShowPlayerMarkers;
	public static bool ShowBotBehavior;
	public static bool PaxMode;
	public static bool ShowGoalTypeDiagrams;

	/// <summary>
	/// Static, so the flag lasts across scene loads for the whole run. Only the first SetVariables
	/// instance to start publishes its values.
	/// </summary>
	public static bool staticsSet;

	/// <summary>
	/// These initializers match the instance defaults above. Code that runs in Awake, or in a Start
	/// that Unity calls before this one, reads these values rather than the values saved on the
	/// scene object.
	/// </summary>
	public static float ThrustMod = 1.8f;
	public static float TackledThrustMod = 1;
	public static float DragMod = 1.6f;
	public static float DragMod2 = 1.6f;
	public static float AngDragMod = 1.2f;
	public static float Bullet2Speed = 1.8f;
	public static float Bullet3Speed = 1.9f;
	public static float Bullet5Speed = 3.1f;
	public static float Bullet2Power = 1f;
	public static float Bullet3Power = 1f;
	public static float Bullet5Power = 0.5f;
	public static float DoubleSmackPower = 1;
	public static float BulletKillSpeed = 3;
	public static float ChargeMod = 1f;
	public static float SuckMod = 0.5f;
	public static float InnerSuckMod = 1;
	public static float OuterSuckMod = 1;
	public static int TotalAsteroids = 10;
	public static float AsteroidWait = 10;
	public static float PlayerFall = 1.5f;
	public static float PlayerWait = 3f;
	public static float KickSpeedLow = 25;
	public static float Bullet5Stick = 0.6f;
	public static float BarrierSuck = 1.1f;
	public static int FieldSize = 1;
	public static float ChargeMod12 = 1;
	public static float ChargeMod23 = 2;
	public static float ChargeMod34 = 3;
	public static float ChargeMod45 = 4;
	public static float ChargeMod56 = 6;
	public static float SpinTime = 2;
	public static float SpinTimeVsPlayer = 2;
	public static float SpinTimeVsBullet1 = 2;
	public static float SpinTimeVsBullet2 = 2;
	public static float SpinTimeVsBullet3 = 2;
	public static float SpinTimeVsWall = 2;
	public static float SpinTimeVsSpikes = 2;
	public static float SpinTimeVsBall = 2;
	public static float SpinTimeVsKickedBall = 2;
	public static float ShakeMod = 1;
	public static float GoalExplosionSpeed = 1;
	public static float OppositeDirBallStopSpeed = 3;
	public static float PlayerRotSpeed = 160;

	/// <summary>
	/// Unity calls Start once per component, before its first Update. The statics are therefore not
	/// filled during Awake.
	/// </summary>
	public void Start() {
		// A later instance, for example one in a scene loaded afterwards, stops here even if its
		// inspector values differ. The first copy stays in effect.
		if (staticsSet) {
			return;
		}
		// The flag is raised before the copy. No assignment below depends on another, so their
		// order does not matter.
		staticsSet = true;
		ThrustMod = thrustMod;
		TackledThrustMod = tackledThrustMod;
		DragMod = dragMod;
		DragMod2 = dragMod2;
		AngDragMod = angDragMod;
		Bullet2Speed = bullet2Speed;
		Bullet3Speed = bullet3Speed;
		Bullet5Speed = bullet5Speed;
		Bullet2Power = bullet2Power;
		Bullet3Power = bullet3Power;
		Bullet5Power = bullet5Power;
		DoubleSmackPower = doubleSmackPower;
		BulletKillSpeed = bulletKillSpeed;
		ChargeMod = chargeMod;
		SuckMod = suckMod;
		InnerSuckMod = innerSuckMod;
		OuterSuckMod = outerSuckMod;
		TotalAsteroids = totalAsteroids;
		AsteroidWait = asteroidWait;
		PlayerFall = playerFall;
		PlayerWait = playerWait;
		KickSpeedLow = kickSpeedLow;
		Bullet5Stick = bullet5Stick;
		BarrierSuck = barrierSuck;
		FieldSize = fieldSize;
		ChargeMod12 = chargeMod12;
		ChargeMod23 = chargeMod23;
		ChargeMod34 = chargeMod34;
		ChargeMod45 = chargeMod45;
		ChargeMod56 = chargeMod56;
		SpinTime = spinTime;
		SpinTimeVsPlayer = spinTimeVsPlayer;
		SpinTimeVsBullet1 = spinTimeVsBullet1;
		SpinTimeVsBullet2 = spinTimeVsBullet2;
		SpinTimeVsBullet3 = spinTimeVsBullet3;
		SpinTimeVsWall = spinTimeVsWall;
		SpinTimeVsSpikes = spinTimeVsSpikes;
		SpinTimeVsBall = spinTimeVsBall;
		SpinTimeVsKickedBall = spinTimeVsKickedBall;
		ShakeMod = shakeMod;
		GoalExplosionSpeed = goalExplosionSpeed;
		OppositeDirBallStopSpeed = oppositeDirBallStopSpeed;
		// ChangeSchemes and PlayerRotSpeed are set between the physics values and the feature
		// switches. This is only their place in the sequence, with no dependency.
		ChangeSchemes = changeSchemes;
		PlayerRotSpeed = playerRotSpeed;
		BendBullets = bendBullets;
		MakePreTrail = makePreTrail;
		PenaltiesDeath = penaltiesDeath;
		TapToShoot = tapToShoot;
		TapShotCooldown = tapShotCooldown;
		PlayerBounciness = playerBounciness;
		BadgeNames = badgeNames;
		SlamTrailSpeed = slamTrailSpeed;
		SlamTrailSpeedGoaled = slamTrailSpeedGoaled;
		SlamTrailSpeedSlowBall = slamTrailSpeedSlowBall;
		LevelSet1v1 = levelSet1v1;
		LevelSet2v2 = levelSet2v2;
		LevelSet3v3 = levelSet3v3;
		// Globals gets the same three level lists as the statics set just above.
		Globals.LevelSet1v1 = levelSet1v1;
		Globals.LevelSet2v2 = levelSet2v2;
		Globals.LevelSet3v3 = levelSet3v3;
		// From here on, the switches and recoil values are copied exactly as set on the component,
		// with no check or clamping.
		FewerOptions = fewerOptions;
		E3Build = e3Build;
		ShufflePartyMode = shufflePartyMode;
		ShotRecoil = shotRecoil;
		Shot1Recoil = shot1Recoil;
		Shot2Recoil = shot2Recoil;
		Shot3Recoil = shot3Recoil;
		UnlockChallengeLevels = unlockChallengeLevels;
		SwapTeamsOnRematch = swapTeamsOnRematch;
		DefaultShowPlayerMarkers = defaultShowPlayerMarkers;
		ShowBotBehavior = showBotBehavior;
		PaxMode = paxMode;
		ShowGoalTypeDiagrams = showGoalTypeDiagrams;
	}

}
