/*
 * Runs a hold-to-charge shot for one player. While `tutButtonDown` (or `botCharging` for a bot)
 * holds, Update raises `chargeLevel` and swaps in a bigger charge-blink visual as it crosses each
 * threshold. At `chargeLevel45` it places a barrier from the object pool. ReleaseFire runs on
 * `tutButtonRelease`, or when a bot stops charging. It picks a bullet level from the charge band,
 * and SpawnBullet launches, colours and recoils that bullet. CancelCharge drops the charge when
 * `otherScript.bulletHitting` is set. Start must run first to cache the parent Rigidbody, recoil
 * values, player identity and the raycast mask.
 */
using UnityEngine;

[System.Serializable]
public class playerOneFireTut : MonoBehaviour
{
	private float shot1Recoil;
	private float shot2Recoil;
	private float shot3Recoil;

	/// <summary>
	/// Maps 1 to 5 to the threshold that ends that level; any other number gives 0. Update
	/// overwrites the thresholds from SetVariables every frame, so this returns the values from the
	/// latest Update.
	/// </summary>
	public virtual float GetChargeLevelTime(int chargeLevel)
	{
		switch(chargeLevel)
		{
			case 1: return chargeLevel12;
			case 2: return chargeLevel23;
			case 3: return chargeLevel34;
			case 4: return chargeLevel45;
			case 5: return chargeLevel56;
			default: return 0;
		}
	}
	
	public Transform barrierPrefab;
	public Transform chargeParticle;
	private AudioClip chargeSound2;
	private AudioClip chargeSound3;
	private AudioClip chargeSound4;
	private AudioClip chargeSound5;
	public Transform chargeParticleOutPrefab;
	public Transform implodeObj; //this is the object prefab to make it go BOOM
	private bool canMakeImplode = true; //so the implosion only happens once
	
	public virtual void Start()
	{
		chargeSound2 = SfxManager.Instance().chargeSound2;
		chargeSound3 = SfxManager.Instance().chargeSound3;
		chargeSound4 = SfxManager.Instance().chargeSound4;
		chargeSound5 = SfxManager.Instance().chargeSound5;
		
		// Recoil in SpawnBullet pushes this parent Rigidbody, so the component has to sit on a
		// child of the player body.
		myRigidbody = transform.parent.GetComponent<Rigidbody>();
		shot1Recoil = SetVariables.Shot1Recoil;
		shot2Recoil = SetVariables.Shot2Recoil;
		shot3Recoil = SetVariables.Shot3Recoil;
		
		// These are copied once, so later changes to parentScript's player or side are not picked
		// up here.
		whichPlayer = parentScript.whichPlayer;
		sideLeft = parentScript.sideLeft;
		
		// Selects only layer 24; the wall raycast before a barrier is placed hits nothing else.
		mask = 1 << 24;
	}
	
	public bool haveBarrier;
	public bool barrierMade;
	
	public Transform bullet1;
	public Transform bullet2;
	public Transform bullet3;
	public Transform bulletTest;
	
	public Transform barrier;
	
	public Transform chargeBlink;
	public bool isClientNetworkMode = false;
	public Transform chargeBlinkPrefab1;
	public Transform chargeBlinkPrefab2;
	public Transform chargeBlinkPrefab3;
	public Transform chargeBlinkPrefab4;
	public Transform chargeBlinkPrefab5;
	public bool chargeBlinkMade1;
	public bool chargeBlinkMade2;
	public bool chargeBlinkMade3;
	public bool chargeBlinkMade4;
	public bool chargeBlinkMade5;
	
	public virtual void SetClientNetworkMode() {
		isClientNetworkMode = true;
	}
	
	/// <summary>
	/// Drops the charge without firing. It destroys the current blink (and has every peer kill
	/// theirs when this view is owned) and clears all stage flags and the charge. It also clears
	/// `otherScript.bulletHitting`, so Update's cancel runs once per hit signal rather than every
	/// frame. `barrierMade` is only cleared here when `chargeLevel` has reached 6.
	/// </summary>
	public virtual void CancelCharge()
	{
		if(barrierMade == true && chargeLevel >= 6)//ie it made it to barrier phase
		{
			barrierMade = false;
		}
		
		if(chargeBlinkMade2 == true || chargeBlinkMade3 == true || chargeBlinkMade4 == true || chargeBlinkMade5 == true)
		{
			if(chargeBlink != null)
			{
				if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){
					GetComponent<NetworkView>().RPC("NetworkKillCharge", RPCMode.All);
				}
				Destroy(chargeBlink.gameObject);
			}
		}
		chargeBlinkMade2 = false;
		chargeBlinkMade3 = false;
		chargeBlinkMade4 = false;
		chargeBlinkMade5 = false;
		
		chargeLevel = 0;
		otherScript.bulletHitting = false;
		botCharging = false;
		lastBotCharging = false;
	}
	
	public Transform bulletExplosionPrefab;
	public Transform bulletPreTrail;
	
	public float chargeLevel;
	private float chargeLevelPrevious;
	
	public float particleNum;
	public float particleCounter = -1;
	
	public playerOneMove parentScript;
	
	public shotScaleChange wedgeScaleScript;
	public shotScaleChange wedgeCaptainScript;
	
	public colorScript parentColor;
	private Transform circle20SidedThing;
	private colorScript circle20SidedColor;
	
	public int whichPlayer = 1;
	public bool sideLeft = true;
	public playerOneMove otherScript;
	private float stickFactor = 1;

	public virtual void Update()
	{
		if(Globals.GamePaused != 0)
		return;

		// SpawnBullet resets this to 0, 0.1 or 0.2 for levels 1 to 3, so after a bigger shot less
		// wait remains before TapShotCooldown allows the next level-1 shot or stage-2 blink.
		lastShotTime += Time.deltaTime;

		// A player counts as a bot only when its parent has a BotBrain. For humans, `botCharging`
		// is forced off, so only the button can drive the charge.
		bool isBot = true;
		if(transform.parent.gameObject.GetComponent<BotBrain>() == null){
			botCharging = false;
			isBot = false;
		}
		
		// The thresholds are reloaded every frame, so tuning takes effect at once. With TapToShoot
		// the level-1 threshold is 0, so a press released at once still falls in the level-1 band.
		if(SetVariables.TapToShoot)
		chargeLevel12 = 0;
		else
		chargeLevel12 = SetVariables.ChargeMod12;
		chargeLevel23 = SetVariables.ChargeMod23;
		chargeLevel34 = SetVariables.ChargeMod34;
		chargeLevel45 = SetVariables.ChargeMod45;
		chargeLevel56 = SetVariables.ChargeMod56;
		
		if(otherScript.bulletHitting && !Globals.NetworkVallarioTest) //ie someone fired
		{
			CancelCharge();
		}
		
		// When `ku` is set, the base launch force in SpawnBullet drops to a tenth; the
		// velocity-boost part of the force is not scaled.
		if(theStick.ku == true)
		stickFactor = 0.1f;
		else
		stickFactor = 1;
		
		// The press only turns `charging` on; ReleaseFire is what turns it off again.
		if(tutButtonDown && canShoot)
		{
			charging = true; //sets charging on and starts the charge level counter in update
		}
		
		//if touches a wall, don't release, only cease charge
		if(barrierTouchRelease)
		charging = false;

		// A human fires on `tutButtonRelease`. A bot fires on the frame `botCharging` goes from
		// true to false, since `lastBotCharging` still holds last frame's value. Clearing the
		// release flag first means one release gives one shot.
		if((!isBot && canShoot && tutButtonRelease) || (!botCharging && lastBotCharging && canShoot))
		{
			tutButtonRelease = false;
			ReleaseFire();
		}
		
		// When the barrier reference is gone, a charge that had made it resets to 0, so holding on
		// starts the stages again.
		if(barrier == null)
		{
			if(barrierMade == true)
			chargeLevel = 0;
			barrierMade = false;
		}

		// Keeps the live blink in front of the player as it moves.
		if(chargeBlinkMade2 == true || chargeBlinkMade3 == true || chargeBlinkMade4 == true || chargeBlinkMade5 == true)
		{
			if(chargeBlink != null)
			{
				PositionChargeBlink();
			}
		}
		
		// `&&` binds tighter than `||`, so a charging bot charges even when `canShoot` is false.
		if(charging && !isBot && canShoot || botCharging)
		{
			if(!otherScript.isFalling)//particle effects during queue
			{
				// Grows by ChargeMod per second. For example, with ChargeMod 2 and `chargeLevel23`
				// at 2, the stage-3 blink appears after 1 s of holding. If one long frame carries
				// the charge past a whole band, that stage's blink is skipped.
				chargeLevel += 1 * Time.deltaTime * SetVariables.ChargeMod;
				
				if(chargeLevel > 0.2f && chargeLevel < chargeLevel56)
				particleCounter += 1 * Time.deltaTime;
				
				// Stage 2 is built once per charge, and only after TapShotCooldown has passed
				// since the last shot; otherwise the charge still rises without a blink.
				if(chargeLevel >= chargeLevel12 && chargeLevel < chargeLevel23 && !chargeBlinkMade2 && lastShotTime > SetVariables.TapShotCooldown)
				{
					barrierMade = false;
					
					chargeBlink = Instantiate(chargeBlinkPrefab2);
					PositionChargeBlink();
					if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){
						GetComponent<NetworkView>().RPC("NetworkMakeCharge", RPCMode.All, 2);
					}
					
					Transform tempVar = chargeBlink.transform.Find("ring36Sided");
					// The ring is moved off the blink, so destroying the blink later leaves the
					// ring under this object.
					tempVar.transform.parent = transform; //for no reason other than bullet shrink script for network sync already exists if child
					
					circle20SidedThing = chargeBlink.transform.Find("circle20Sided");
					circle20SidedColor = circle20SidedThing.GetComponent<colorScript>();
					circle20SidedColor.PlayerOne = parentColor.PlayerOne;
					circle20SidedColor.PlayerTwo = parentColor.PlayerTwo;
					circle20SidedColor.PlayerThree = parentColor.PlayerThree;
					circle20SidedColor.PlayerFour = parentColor.PlayerFour;
					
					playSound playSoundScript = chargeBlink.GetComponent<playSound>();
					playSoundScript.whichPlayer = whichPlayer;
					
					// The blink is made half size and parented to this object so it follows the
					// player. The wedges are allowed to scale.
					chargeBlink.transform.localScale = Vector3.one * 0.5f;
					chargeBlink.transform.parent = gameObject.transform;
					chargeBlinkMade2 = true;
					
					wedgeScaleScript.canScale = true;
					wedgeCaptainScript.canScale = true;
				}
				// Outside tutorial mode the stage-2 blink is destroyed before the stage-3 one
				// replaces the reference; in tutorial mode the old blink is left in place.
				if(chargeLevel >= chargeLevel23 && chargeLevel < chargeLevel34 && !chargeBlinkMade3)
				{
					chargeBlinkMade3 = true;
					if(!Globals.TutorialMode)
					if(chargeBlink != null)
					Destroy(chargeBlink.gameObject);
					chargeBlinkMade2 = false;
					chargeBlink = Instantiate(chargeBlinkPrefab3);
					PositionChargeBlink();
					
					if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){
						GetComponent<NetworkView>().RPC("NetworkMakeCharge", RPCMode.All, 3);
					}

					Transform tempVar2 = chargeBlink.transform.Find("ring36Sided");
					tempVar2.transform.parent = transform; //for no reason other than bullet shrink script for network sync already exists if child
					
					circle20SidedThing = chargeBlink.transform.Find("circle20Sided");
					circle20SidedColor = circle20SidedThing.GetComponent<colorScript>();
					circle20SidedColor.PlayerOne = parentColor.PlayerOne;
					circle20SidedColor.PlayerTwo = parentColor.PlayerTwo;
					circle20SidedColor.PlayerThree = parentColor.PlayerThree;
					circle20SidedColor.PlayerFour = parentColor.PlayerFour;
					
					playSound playSoundScript2 = chargeBlink.GetComponent<playSound>();
					playSoundScript2.whichPlayer = whichPlayer;
					
					chargeBlink.transform.localScale = Vector3.one * 0.5f;
					chargeBlink.transform.parent = gameObject.transform;
					
					wedgeScaleScript.canScale = true;
					wedgeCaptainScript.canScale = true;
				}
				
				// Stage 4 works like stage 3, except that here the network message is sent after
				// the ring is moved.
				if(chargeLevel >= chargeLevel34 && chargeLevel < chargeLevel45 && !chargeBlinkMade4)
				{
					chargeBlinkMade3 = false;
					chargeBlinkMade4 = true;
					if(!Globals.TutorialMode)
					if(chargeBlink != null)
					Destroy(chargeBlink.gameObject);
					chargeBlink = Instantiate(chargeBlinkPrefab4);
					PositionChargeBlink();
					
					Transform tempVar3 = chargeBlink.transform.Find("ring36Sided");
					tempVar3.transform.parent = transform; //for no reason other than bullet shrink script for network sync already exists if child
					
					if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){
						GetComponent<NetworkView>().RPC("NetworkMakeCharge", RPCMode.All, 4);
					}
					
					circle20SidedThing = chargeBlink.transform.Find("circle20Sided");
					circle20SidedColor = circle20SidedThing.GetComponent<colorScript>();
					circle20SidedColor.PlayerOne = parentColor.PlayerOne;
					circle20SidedColor.PlayerTwo = parentColor.PlayerTwo;
					circle20SidedColor.PlayerThree = parentColor.PlayerThree;
					circle20SidedColor.PlayerFour = parentColor.PlayerFour;
					
					playSound playSoundScript3 = chargeBlink.GetComponent<playSound>();
					playSoundScript3.whichPlayer = whichPlayer;
					
					chargeBlink.transform.localScale = Vector3.one * 0.5f;
					chargeBlink.transform.parent = gameObject.transform;
					
					wedgeScaleScript.canScale = true;
					wedgeCaptainScript.canScale = true;
				}
				
				// The barrier stage runs once per charge, because MakeBarrier sets `barrierMade`.
				// If the pool is empty it stays false, and this block tries again each frame.
				if(chargeLevel >= chargeLevel45 && !barrierMade) //ie it made it to barrier phase
				{
					// Bots never hold a barrier. They step the charge back 0.2 and fire. For
					// example, with thresholds 3 and 4, a charge of 4.01 becomes 3.81 and gives a
					// level-3 shot. Returning skips the rest of Update but keeps `lastBotCharging`
					// in step.
					if(MotherBrain.IsBotControlled(whichPlayer))
					{
						chargeLevel -= 0.2f;
						ReleaseFire();
						lastBotCharging = botCharging;
						return;
					}
					chargeBlinkMade5 = false;
					if(chargeBlink != null)
					{
						if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){
							GetComponent<NetworkView>().RPC("NetworkKillCharge", RPCMode.All);
						}
						
						if(!Globals.TutorialMode)
						Destroy(chargeBlink.gameObject);
					}
					
					// Did wall move since firing start
					RaycastHit hit;
					// The ray starts 0.7 units behind this transform and reaches 2 units forward.
					// A hit on layer 24 moves the whole player 4 units back before the barrier is
					// put 3 units ahead.
					Vector3 raycastRayStart = transform.position - transform.forward.normalized * 0.7f;

					if (Physics.Raycast(raycastRayStart, transform.forward, out hit, 2, mask))
					{
						transform.parent.position -= transform.forward.normalized * 4;
					}

					MakeBarrier();
				}
			}
		}
		
		if(positionNetworkBlink && chargeBlink != null)
		PositionChargeBlink();
		lastBotCharging = botCharging;
		
		chargeLevelPrevious = chargeLevel;
	}
	
	public colorScript barrierColorScript;
	public barrierHitAnything barrierScript;
	
	public bool botCharging;
	public bool lastBotCharging;
	public bool canShoot = true;
	public bool charging;
	private Rigidbody myRigidbody;
	private bool barrierTouchRelease;
	
	public bool tutButtonDown;
	public bool tutButtonRelease;
	
	/// <summary>
	/// Takes a "Barrier" from the pool and gives up with a log if none is free. It tags the barrier
	/// with player 1 and the PlayerOne colour whatever `whichPlayer` is, places it 3 units ahead
	/// with this rotation, and activates it before forcing the colour refresh.
	/// </summary>
	public virtual void MakeBarrier()
	{
		GameObject pool = ObjectPool.current.GetPoolObj("Barrier");
		if(pool == null)
		{
			print("barrier pool was empty!!");
			lastBotCharging = botCharging;
			return;
		}
		barrier script = pool.GetComponent("barrier") as barrier;
		script.NetworkmadeByPlayer = 1;
		barrier = pool.transform;
		barrier.position = transform.position + transform.forward * 3;
		barrier.rotation = transform.rotation;
		barrierColorScript = barrier.GetComponent<colorScript>();
		barrierColorScript.PlayerOne = true;
		pool.SetActiveRecursively(true);
		
		//required for the rare instance that barriers are made on the same frame - makes it invisible for one frame to fix
		barrierColorScript.colorRefresh = true;
		barrierColorScript.forceColorChange = true;
		barrierColorScript.UVStuff();
		barrierMade = true;
	}
	
	/// <summary>
	/// Puts the blink 0.5 units ahead and 0.8 units up in world space, facing the same way as this
	/// object.
	/// </summary>
	private void PositionChargeBlink()
	{
		chargeBlink.transform.position = transform.position + transform.forward * 0.5f + new Vector3(0, 0.8f, 0);
		chargeBlink.transform.rotation = transform.rotation;
	}
	
	/// <summary>
	/// These defaults only hold until the first Update loads the thresholds from SetVariables.
	/// </summary>
	public float chargeLevel12 = 1;
	public float chargeLevel23 = 2;
	public float chargeLevel34 = 3;
	public float chargeLevel45 = 4;
	public float chargeLevel56 = 5;
	
	private bool makeNetworkBullet = false;
	private float networkBoost = 0;

	private bool positionNetworkBlink = false;
	private bool madeNetworkBarrier = false;
	
	/// <summary>
	/// Picks the shot from the charge band. From the level-1 up to the level-2 threshold it fires
	/// level 1 (only past the cooldown), then level 2, then level 3 below `chargeLevel45`; at or
	/// above that it lets go of the barrier. Below `chargeLevel12` nothing fires. With thresholds
	/// 1, 2, 3, 4, a charge of 2.5 gives level 2. Offline it spawns locally; a server (ID 0) spawns
	/// over the network; an owning client asks everyone to fire and sends its velocity.
	/// </summary>
	public virtual void ReleaseFire()
	{	
		bool justFired = true;
		
		if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){ // kill charges locally and for other players
			GetComponent<NetworkView>().RPC("NetworkKillCharge", RPCMode.All);
		}
		
		if(chargeLevel >= chargeLevel12 && chargeLevel < chargeLevel23 && lastShotTime > SetVariables.TapShotCooldown) //redundant right now since can't get < 0.15 s in PVE, but good to keep for when we add latency
		{
			if(!Globals.NetworkVallarioTest)//this means you can play locally and over network from server
				SpawnBullet(1);
			
			if(Globals.NetworkVallarioTest && Globals.NetworkVallarioID == 0)//server
			{
				makeNetworkBullet = true;
				SpawnBullet(1);
			}
			
			if(Globals.NetworkVallarioTest && Globals.NetworkVallarioID != 0 && GetComponent<NetworkView>().isMine){ //client
				networkBoost = parentScript.myVelocity;
				GetComponent<NetworkView>().RPC("NetworkPlayerFire", RPCMode.All, 1, networkBoost);
			}
		}
		
		if(chargeLevel >= chargeLevel23 && chargeLevel < chargeLevel34)
		{
			if(!Globals.NetworkVallarioTest)//this means you can play locally and over network from server
				SpawnBullet(2);
			
			if(Globals.NetworkVallarioTest && Globals.NetworkVallarioID == 0)//server
			{
				makeNetworkBullet = true;
				SpawnBullet(2);
			}
			
			if(Globals.NetworkVallarioTest && Globals.NetworkVallarioID != 0 && GetComponent<NetworkView>().isMine){ //client
				networkBoost = parentScript.myVelocity;
				GetComponent<NetworkView>().RPC("NetworkPlayerFire", RPCMode.All, 2, networkBoost);
			}
		}
			
		if(chargeLevel >= chargeLevel34 && chargeLevel < chargeLevel45)
		{
			if(!Globals.NetworkVallarioTest)//this means you can play locally and over network from server
				SpawnBullet(3);
			
			if(Globals.NetworkVallarioTest && Globals.NetworkVallarioID == 0)//server
			{
				makeNetworkBullet = true;
				SpawnBullet(3);
			}
			
			if(Globals.NetworkVallarioTest && Globals.NetworkVallarioID != 0 && GetComponent<NetworkView>().isMine){ //client
				networkBoost = parentScript.myVelocity;
				GetComponent<NetworkView>().RPC("NetworkPlayerFire", RPCMode.All, 3, networkBoost);
			}
		}
		
		// `justFired` is true, so this tests for a made barrier at full charge. The barrier is
		// marked as no longer held.
		if(barrierMade == justFired && chargeLevel >= chargeLevel45) //set barrier out of "right hand" so player can move without moving barrier
		{
			barrierMade = false;
			if(barrier != null)
			{
				barrier tempB;
				tempB = barrier.GetComponent("barrier") as barrier;
				tempB.beingHeld = false;
			}
		}
		
		madeNetworkBarrier = false;
		
		// Instead of being destroyed, the blink's circle is restarted from its first scale in
		// shrink phase 1 at speed 6.
		if(chargeBlinkMade2 == true || chargeBlinkMade3 == true || chargeBlinkMade4 == true || chargeBlinkMade5 == true)
		{
			if(chargeBlink != null)
			{
				bulletShrink shrinkScript = circle20SidedThing.GetComponent<bulletShrink>();
				circle20SidedThing.transform.localScale = shrinkScript.initialScale;
				shrinkScript.phase = 1;
				shrinkScript.count = 0;
				shrinkScript.countSpeed = 6;
				shrinkScript.forCharge = false;
			}
		}
		
		// Clearing every stage flag and the charge means the next press starts again from stage 2.
		chargeBlinkMade2 = false;
		chargeBlinkMade3 = false;
		chargeBlinkMade4 = false;
		chargeBlinkMade5 = false;
		chargeLevel = 0;
		charging = false;
		canMakeImplode = true;
		barrierTouchRelease = false;
	}
	
	private float lastShotTime = 0.0f;

	private LayerMask mask;

	/// <summary>
	/// Launches one bullet of level 1 to 3. The player's speed is added to the force unless
	/// `stunTimer` is above -0.5. Offline, the bullet comes from pool "Lvl" plus the level. With
	/// `makeNetworkBullet` set it is network-instantiated from `bullet1` to `bullet3` instead, and
	/// any other level returns with nothing spawned.
	/// </summary>
	private void SpawnBullet(int level) {
		if(Globals.NetworkVallarioTest && GetComponent<NetworkView>().isMine){
			GetComponent<NetworkView>().RPC("NetworkKillCharge", RPCMode.All);
		}

		if(wedgeScaleScript != null && wedgeCaptainScript != null)
		{
			wedgeScaleScript.canScale = true;
			wedgeCaptainScript.canScale = true;
		}

		float extraVelocity = parentScript.myVelocity;
		if(parentScript.stunTimer > -0.5f)
		extraVelocity = 0;

		GameObject pool = null;

		// We only want to spawn bullets on server side for network games.
		// Server will send this to us if they spawned it
		// Other way is we spawned it and are just telling the server to start spawning as well.
		if(!makeNetworkBullet)
		{
			pool = ObjectPool.current.GetPoolObj("Lvl" + level);
		}
		else
		{
			// For a view the server does not own, the boost comes from `networkBoost` instead of
			// the local velocity reading.
			if(Globals.NetworkVallarioID == 0 && !GetComponent<NetworkView>().isMine)
				extraVelocity = networkBoost;

			if(level == 1)
				pool = (Network.Instantiate(bullet1, transform.position + transform.rotation * new Vector3(0, 0, 1), Quaternion.identity, 0) as Transform).gameObject;
			if(level == 2)
				pool = (Network.Instantiate(bullet2, transform.position + transform.rotation * new Vector3(0, 0, 1), Quaternion.identity, 0) as Transform).gameObject;
			if(level == 3)
				pool = (Network.Instantiate(bullet3, transform.position + transform.rotation * new Vector3(0, 0, 1), Quaternion.identity, 0) as Transform).gameObject;
		}
		
		if(pool == null)
		return;

		// Placed one unit ahead along the facing and aimed the same way before it is activated.
		pool.transform.position = transform.position + transform.rotation * new Vector3(0, 0, 1);
		pool.transform.rotation = transform.rotation;
		pool.SetActiveRecursively(true);
		
		if(SetVariables.MakePreTrail)
		Instantiate(bulletPreTrail, pool.transform.position, pool.transform.rotation);
		
		colorScript tempColorScript = pool.GetComponentInChildren<colorScript>();
		bulletCollisions tempBulletCollide = pool.GetComponent<bulletCollisions>();
		tempBulletCollide.NetworkfiredByPlayer = whichPlayer;
		
		// Clearing all four flags before copying from `parentColor` means no colour from the
		// bullet's last pooled use survives.
		tempColorScript.PlayerOne = false;
		tempColorScript.PlayerTwo = false;
		tempColorScript.PlayerThree = false;
		tempColorScript.PlayerFour = false;
		
		tempColorScript.PlayerOne = parentColor.PlayerOne;
		tempColorScript.PlayerTwo = parentColor.PlayerTwo;
		tempColorScript.PlayerThree = parentColor.PlayerThree;
		tempColorScript.PlayerFour = parentColor.PlayerFour;
		
		tempColorScript.forceColorChange = true;
		tempColorScript.UVStuff();
		
		if(level == 1)
		{
			// With Bullet2Speed 1, `stickFactor` 1 and a velocity of 5, the force is 2800 + 5 ×
			// 200 = 3800 along the facing. Levels 2 and 3 use 5250 plus 375 per unit of velocity,
			// and 42000 plus 3000 per unit of velocity, each with their own speed setting.
			pool.GetComponent<Rigidbody>().AddForce(transform.forward * 
					( 2800 * SetVariables.Bullet2Speed * stickFactor + extraVelocity * ( 200 * SetVariables.Bullet2Speed ) ));
					
			if(SetVariables.ShotRecoil)
			{
				myRigidbody.AddForce(-transform.forward * shot1Recoil);
				if(Globals.NetworkVallarioTest && !GetComponent<NetworkView>().isMine)
				GetComponent<NetworkView>().RPC("NetworkPlayerRecoil", RPCMode.All, shot1Recoil);
			}
			
			lastShotTime = 0.0f;
		}
		if(level == 2)
		{
			pool.GetComponent<Rigidbody>().AddForce(transform.forward * 
					( 5250 * SetVariables.Bullet3Speed * stickFactor + extraVelocity * ( 375 * SetVariables.Bullet3Speed)));
			
			if(SetVariables.ShotRecoil)
			{
				myRigidbody.AddForce(-transform.forward * shot2Recoil);
				if(Globals.NetworkVallarioTest && !GetComponent<NetworkView>().isMine)
				GetComponent<NetworkView>().RPC("NetworkPlayerRecoil", RPCMode.All, shot2Recoil);
			}
			
			lastShotTime = 0.1f;
		}
		if(level == 3)
		{
			pool.GetComponent<Rigidbody>().AddForce(transform.forward * 
					( 42000 * SetVariables.Bullet5Speed * stickFactor + extraVelocity * ( 3000 * SetVariables.Bullet5Speed)));
			
			if(SetVariables.ShotRecoil)
			{
				myRigidbody.AddForce(-transform.forward * shot3Recoil);
				if(Globals.NetworkVallarioTest && !GetComponent<NetworkView>().isMine)
				GetComponent<NetworkView>().RPC("NetworkPlayerRecoil", RPCMode.All, shot3Recoil);
			}
			
			lastShotTime = 0.2f;
		}

		// Keeps the new bullet from colliding with the shooter's body for an `ignoreLength` of 1.
		tempCollisionIgnore script2 = pool.gameObject.AddComponent<tempCollisionIgnore>();
		
		script2.setCollider(transform.parent.gameObject);

		script2.ignoreLength = 1;
	}
}
