using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Keeps stacks of inactive instances, one per named pool type, so gameplay code pops and pushes
/// objects instead of instantiating and destroying them. Every pool is null until InitializePools
/// runs.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it is only usable after this component has woken; a later ObjectPool
	/// overwrites it.
	/// </summary>
	public static ObjectPool current;
	public bool useObjIDs = false;
	
	#region POOL VARIABLES
	
	/// <summary>
	/// Also the ball count used when InitializePools is given zero balls, and each growth adds
	/// exactly this many instances.
	/// </summary>
	int poolExpandSize = 10; // how many objects we expand the pool when we run out 		
	/// <summary>
	/// Highest ID seen on a popped "BulletShrinkSimple" object; only updated when useObjIDs is on.
	/// </summary>
	int mostObjectsGrabbed; // temporary debug stuff


	public GameObject ballPrefab; // prefab
	Stack<GameObject> ballPool; // pool
	
	public GameObject lvl1Prefab; // prefab
	public int maxLvl1sPerPlayer; // initial quantity
	Stack<GameObject> lvl1Pool; // pool
	
	public GameObject lvl2Prefab; // prefab
	public int maxLvl2sPerPlayer; // initial quantity
	Stack<GameObject> lvl2Pool; // pool
	
	public GameObject lvl3Prefab; // prefab
	public int maxLvl3sPerPlayer; // initial quantity
	Stack<GameObject> lvl3Pool; // pool
	
	public GameObject barrierPrefab; // prefab
	public int maxBarriers; // initial quantity
	Stack<GameObject> barrierPool; // pool

	public GameObject playerTrailPrefab; // prefab
	public int maxPlayerTrailObjectsPerPlayer; // initial quantity
	Stack<GameObject> playerTrailPool; // pool
	
	public GameObject exhaustPrefab; // prefab
	public int maxExhaustsPerPlayer; // initial quantity
	Stack<GameObject> exhaustPool; // pool
		
	public GameObject bulletTrailPrefab; // prefab
	public int maxBulletTrailObjectsPerPlayer; // initial quantity
	Stack<GameObject> bulletTrailPool; // pool
		
	public GameObject bulletShrinkSimplePrefab; // prefab
	public int maxBulletShrinkSimpleObjectsPerPlayer; // initial quantity
	Stack<GameObject> bulletShrinkSimplePool; // pool
		
	public GameObject bulletShrinkPrefab; // prefab
	public int maxBulletShrinkObjectsPerPlayer; // initial quantity
	Stack<GameObject> bulletShrinkPool; // pool
		
	public GameObject bulletExplodePrefab; // prefab
	public int maxBulletExplodeObjectsPerPlayer; // initial quantity
	Stack<GameObject> bulletExplodePool; // pool
		
	public GameObject shardPrefab; // prefab
	public int maxShardsPerPlayer; // initial quantity
	Stack<GameObject> shardPool; // pool
		
	public GameObject kitePrefab; // prefab
	public int maxKitesPerPlayer; // initial quantity
	Stack<GameObject> kitePool; // pool

	public GameObject wallBlobPrefab; // prefab
	public int maxWallBlobsPerPlayer; // initial quantity
	Stack<GameObject> wallBlobPool; // pool
		
	public GameObject smartWallBlobPrefab; // prefab
	public int maxSmartWallBlobsPerPlayer; // initial quantity
	Stack<GameObject> smartWallBlobPool; // pool
		
	public GameObject explodestroidPrefab; // prefab
	public int maxExplodestroids; // initial quantity
	Stack<GameObject> explodestroidPool; // pool
		
	public GameObject ballShrinkPrefab; // prefab
	public int maxBallShrinks; // initial quantity
	Stack<GameObject> ballShrinkPool; // pool

	public GameObject topPopperPrefab; // prefab
	public int maxTopPoppers; // initial quantity
	Stack<GameObject> topPopperPool; // pool
		
	#endregion
	
	
	void Awake()
	{
		ObjectPool.current = this;
		mostObjectsGrabbed = 0;
	}
	
	/// <summary>
	/// Total per pool is the per-player amount times players, e.g. 8 shards per player with 3
	/// players gives 24 shards. Barriers, explodestroids, ball shrinks and top poppers use their
	/// fixed amounts regardless of player count.
	/// </summary>
	public void InitializePools(int players, int balls)
	{
		// Pools are built once; later calls return here, so a new player count has no effect until
		// this object is recreated.
		if (ballPool != null) {
			return;
		}

		// Don't allow more than one set for now
		if (balls == 0) {
			// Zero balls would leave an empty ball pool, so it falls back to poolExpandSize; a
			// negative count still makes no balls.
			balls = poolExpandSize;
		}
		
		ballPool = new Stack<GameObject>(balls); // stack for balls
		CreatePool(ballPool, ballPrefab, balls); // create object pool for balls

		int num_lvl1s = maxLvl1sPerPlayer * players;
		lvl1Pool = new Stack<GameObject>(num_lvl1s); // stack for lvl1s
		CreatePool(lvl1Pool, lvl1Prefab, num_lvl1s); // create object pool for lvl1s

		int num_lvl2s = maxLvl2sPerPlayer * players;
		lvl2Pool = new Stack<GameObject>(num_lvl2s); // stack for lvl2s
		CreatePool(lvl2Pool, lvl2Prefab, num_lvl2s); // create object pool for lvl2s

		int num_lvl3s = maxLvl3sPerPlayer * players;
		lvl3Pool = new Stack<GameObject>(num_lvl3s); // stack for lvl3s
		CreatePool(lvl3Pool, lvl3Prefab, num_lvl3s); // create object pool for lvl3s
		
		barrierPool = new Stack<GameObject>(maxBarriers); // stack for barriers
		CreatePool(barrierPool, barrierPrefab, maxBarriers); // create object pool for barriers

		int num_pts = maxPlayerTrailObjectsPerPlayer * players;
		playerTrailPool = new Stack<GameObject>(num_pts); // stack for player trail objects
		CreatePool(playerTrailPool, playerTrailPrefab, num_pts); // create object pool for player trail objects
		
		int num_ex = maxExhaustsPerPlayer * players;
		exhaustPool = new Stack<GameObject>(num_ex); // stack for exhausts
		CreatePool(exhaustPool, exhaustPrefab, num_ex); // create object pool for exhausts
		
		int num_bts = maxBulletTrailObjectsPerPlayer * players;
		bulletTrailPool = new Stack<GameObject>(num_bts); // stack for bullet trail objects
		CreatePool(bulletTrailPool, bulletTrailPrefab, num_bts); // create object pool for bullet trail objects
		
		int num_bss = maxBulletShrinkSimpleObjectsPerPlayer * players;
		bulletShrinkSimplePool = new Stack<GameObject>(num_bss); // stack for bullet shrink objects
		CreatePool(bulletShrinkSimplePool, bulletShrinkSimplePrefab, num_bss); // create object pool for bullet shrink objects
		
		int num_bss2 = maxBulletShrinkObjectsPerPlayer * players;
		bulletShrinkPool = new Stack<GameObject>(num_bss2); // stack for bullet shrink objects
		CreatePool(bulletShrinkPool, bulletShrinkPrefab, num_bss2); // create object pool for bullet shrink objects
		
		int num_bsh = maxBulletExplodeObjectsPerPlayer * players;
		bulletExplodePool = new Stack<GameObject>(num_bsh); // stack for bullet explode objects
		CreatePool(bulletExplodePool, bulletExplodePrefab, num_bsh); // create object pool for bullet explode objects
		
		int num_s = maxShardsPerPlayer * players;
		shardPool = new Stack<GameObject>(num_s); // stack for shards
		CreatePool(shardPool, shardPrefab, num_s); // create object pool for shards
		
		int num_k = maxKitesPerPlayer * players;
		kitePool = new Stack<GameObject>(num_k); // stack for kites
		CreatePool(kitePool, kitePrefab, num_k); // create object pool for kites
		
		int num_wb = maxWallBlobsPerPlayer * players;
		wallBlobPool = new Stack<GameObject>(num_wb); // stack for wall blobs
		CreatePool(wallBlobPool, wallBlobPrefab, num_wb); // create object pool for wall blobs		
		
		int num_swb = maxSmartWallBlobsPerPlayer * players;
		smartWallBlobPool = new Stack<GameObject>(num_swb); // stack for smart wall blobs
		CreatePool(smartWallBlobPool, smartWallBlobPrefab, num_swb); // create object pool for smart wall blobs		
		
		explodestroidPool = new Stack<GameObject>(maxExplodestroids); // stack for explodestroids
		CreatePool(explodestroidPool, explodestroidPrefab, maxExplodestroids); // create object pool for explodestroids		
		
		ballShrinkPool = new Stack<GameObject>(maxBallShrinks); // stack for ball shrinks
		CreatePool(ballShrinkPool, ballShrinkPrefab, maxBallShrinks); // create object pool for ball shrinks		
		
		topPopperPool = new Stack<GameObject>(maxTopPoppers); // stack for top poppers
		CreatePool(topPopperPool, topPopperPrefab, maxTopPoppers); // create object pool for top poppers		
	}
	
	/// <summary>
	/// A size of zero or less creates nothing, leaving an empty stack that fills on first request.
	/// </summary>
	void CreatePool(Stack<GameObject> pool, GameObject poolObj, int size)
	{
		for (int i = 0; i < size; i++) // run below code for each instance we want to create
		{
			GameObject obj = (GameObject)GameObject.Instantiate(poolObj); // create the object
			obj.SetActiveRecursively(false); // deactivate the object
			pool.Push(obj); // add object to pool
			
			if (useObjIDs) {
				// Add ID
				PoolObjectID objID = obj.AddComponent<PoolObjectID>();
				// IDs count down from size to 1, so the last pushed, first popped object has ID 1
				// and the ID seen on pop tells how deep into the initial stock grabs have gone.
				objID.ID = size - i;
			}
		}
	}
	
	/// <summary>
	/// Expects a name known to both lookups; an unknown name gives a null stack and prefab and
	/// fails on the first push or instantiate.
	/// </summary>
	void ExpandPool(string poolType)
	{
		print("Expanding " + poolType + " pool by " + poolExpandSize);
		
		Stack<GameObject> pool = GetPoolByName(poolType); // stack we're trying to expand
		GameObject poolPrefab = GetPrefabByName(poolType); // prefab we want to store in stack
		
		for (int i = 0; i < poolExpandSize; i++) // run below code for each instance we want to create
		{
			GameObject obj = (GameObject)GameObject.Instantiate(poolPrefab); // create the object
			obj.SetActiveRecursively(false); // deactivate the object
			pool.Push(obj); // add object to pool

			if (useObjIDs) {
				// Add ID
				PoolObjectID objID = obj.AddComponent<PoolObjectID>();
				// Objects added by expansion get -1, so they never raise mostObjectsGrabbed and
				// are distinguishable from the initial stock.
				objID.ID = -1;
			}
		}
	}
	

	/// <summary>
	/// Objects already inactive are not pushed, which keeps a double return from putting the same
	/// instance on the stack twice.
	/// </summary>
	public void DeactivatePoolObj(GameObject obj, string poolType)
	{
		if (!obj.activeSelf)
		{
			if (useObjIDs) {
				// Only for testing
				PoolObjectID objID = obj.GetComponent<PoolObjectID>();
				int objIDNum = objID.ID;
			}
			return; // nothing to deactivate
		}
		
		// Deactivated before the pool lookup, so an object with an unknown pool name ends up
		// hidden but never recycled.
		obj.SetActiveRecursively(false);
		
		if (useObjIDs) {
			// Only for testing
			PoolObjectID objID = obj.GetComponent<PoolObjectID>();
			int objIDNum = objID.ID;
		}

		Stack<GameObject> pool = GetPoolByName(poolType);
		if (pool == null)
		{
			print("(DeactivatePoolObj) No pool by name " + poolType + ". Returning");
			return;
		}
		pool.Push(obj); // recycle the now-inactive object in the recycle pool
	}
	
	/// <summary>
	/// Returns the object still inactive; the caller must activate it. Returns null for an unknown
	/// name.
	/// </summary>
	public GameObject GetPoolObj(string poolType) // Generic method to get an obj from a pool with the given name
	{
		Stack<GameObject> pool = GetPoolByName(poolType);
		if (pool == null)
		{
			print("(GetPoolObj) No pool by name " + poolType + ". Returning");
			return null;
		}
		
		// We have the pool we want, check if it's empty
		if (pool.Count > 0)
		{
			// Object available, get from pool
			if (useObjIDs) {
				// Only for testing
				GameObject objToPop = pool.Peek();
				PoolObjectID objID = objToPop.GetComponent<PoolObjectID>();
				int objIDNum = objID.ID;
				
				// The name check limits this tracking to one pool; other pools still read their
				// IDs but record nothing.
				if (objIDNum > mostObjectsGrabbed && poolType == "BulletShrinkSimple") {
					mostObjectsGrabbed = objIDNum;
					print ("reached " + objIDNum + " active bullet shrink simples");
				}
			}
			return pool.Pop();
		}
		else
		{
			// None available so expand pool
			ExpandPool(poolType);
			// Safe to pop here only because ExpandPool has just pushed poolExpandSize objects onto
			// this same stack.
			return pool.Pop();
		}
	}
	
	/// <summary>
	/// Names must match exactly and case-sensitively; this switch and GetPrefabByName must list the
	/// same names or expansion breaks.
	/// </summary>
	Stack<GameObject> GetPoolByName(string poolType)
	{
		switch (poolType)
		{
			case "Ball":
				return ballPool;
			
			case "Lvl1":
				return lvl1Pool;
			
			case "Lvl2":
				return lvl2Pool;
			
			case "Lvl3":
				return lvl3Pool;
			
			case "Barrier":
				return barrierPool;

			case "PlayerTrail":
				return playerTrailPool;
			
			case "Exhaust":
				return exhaustPool;
			
			case "BulletTrail":
				return bulletTrailPool;
			
			case "BulletShrinkSimple":
				return bulletShrinkSimplePool;
			
			case "BulletShrink":
				return bulletShrinkPool;
			
			case "BulletExplode":
				return bulletExplodePool;
			
			case "Shard":
				return shardPool;
			
			case "Kite":
				return kitePool;

			case "WallBlob":
				return wallBlobPool;
				
			case "SmartWallBlob":
				return smartWallBlobPool;
				
			case "Explodestroid":
				return explodestroidPool;

			case "BallShrink":
				return ballShrinkPool;

			case "TopPopper":
				return topPopperPool;

			default:
				return null;
		}
	}
	
	GameObject GetPrefabByName(string poolType)
	{
		switch (poolType)
		{
			case "Ball":
				return ballPrefab;

			case "Lvl1":
				return lvl1Prefab;
			
			case "Lvl2":
				return lvl2Prefab;
			
			case "Lvl3":
				return lvl3Prefab;
			
			case "Barrier":
				return barrierPrefab;

			case "PlayerTrail":
				return playerTrailPrefab;
			
			case "Exhaust":
				return exhaustPrefab;
			
			case "BulletTrail":
				return bulletTrailPrefab;
			
			case "BulletShrinkSimple":
				return bulletShrinkSimplePrefab;
			
			case "BulletShrink":
				return bulletShrinkPrefab;
			
			case "BulletExplode":
				return bulletExplodePrefab;
			
			case "Shard":
				return shardPrefab;
			
			case "Kite":
				return kitePrefab;

			case "WallBlob":
				return wallBlobPrefab;
				
			case "SmartWallBlob":
				return smartWallBlobPrefab;
				
			case "Explodestroid":
				return explodestroidPrefab;

			case "BallShrink":
				return ballShrinkPrefab;

			case "TopPopper":
				return topPopperPrefab;

			default:
				return null;
		}
	}
}
