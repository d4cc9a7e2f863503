using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Ball spawner on the arena object "generateAsteroidsRound". From Go (MakeAsteroid) it keeps up to
/// SetVariables.TotalAsteroids balls in play, one every SetVariables.AsteroidWait seconds while below
/// that count, taken from pool "Ball" and placed at the "spawner" ring (or here without one). The
/// ring's alphaAmount shows the wait (0 to 32), which bots read. Online only the host's copy
/// spawns (onServerMachine, set by playerNetworkSetup), through NetworkServer.Spawn.
/// </summary>
[System.Serializable]
public class generateAsteroids2 : MonoBehaviour
{
	public bool onServerMachine;
	public octSegParent spawnRing;
	private bool started;
	private float waitCounter;

	public virtual void Start()
	{
		if (spawnRing == null)
		{
			GameObject ring = GameObject.FindWithTag("spawner");
			if (ring != null) spawnRing = (octSegParent)ring.GetComponent(typeof(octSegParent));
		}
		if (spawnRing != null) spawnRing.canAdd = false;
	}

	/// <summary>
	/// Called at Go: the first ball comes at once (online as soon as this is the host's copy).
	/// </summary>
	public virtual void MakeAsteroid()
	{
		started = true;
		waitCounter = SetVariables.AsteroidWait;
		Update();
	}

	public virtual void Update()
	{
		if (!started || Globals.GameEnd || (Globals.UnetMultiplayer && !onServerMachine)) return;
		if (asteroidHitSpikeBlackHole.currentActiveBalls() >= SetVariables.TotalAsteroids) waitCounter = 0;
		else waitCounter += Time.deltaTime;
		if (spawnRing != null) spawnRing.alphaAmount = 32 * Mathf.Clamp01(waitCounter / SetVariables.AsteroidWait);
		if (waitCounter >= SetVariables.AsteroidWait && asteroidHitSpikeBlackHole.currentActiveBalls() < SetVariables.TotalAsteroids) SpawnBall();
	}

	private void SpawnBall()
	{
		waitCounter = 0;
		if (spawnRing != null) spawnRing.alphaAmount = 0;
		GameObject ball = ObjectPool.current.GetPoolObj("Ball");
		if (ball == null) return;
		// Placed before activation: the ball's OnEnable reads its zone from the position.
		ball.transform.position = (spawnRing != null ? spawnRing.transform : transform).position;
		ball.transform.rotation = Quaternion.identity;
		ball.SetActiveRecursively(true);
		if (Globals.UnetMultiplayer) NetworkServer.Spawn(ball);
		if (gameStatTracker.Instance != null) gameStatTracker.Instance.IncBallsSpawned();
	}
}
