/*
 * Turns a held shoot button into a charge that grows each frame. On release it fires a level 1, 2
 * or 3 bullet from an object pool, and past the top threshold it instead holds a barrier in front
 * of the ship until the barrier is released or touches something. Update reads the button, or a
 * bot's botCharging flag, and advances chargeLevel against thresholds loaded in Start. It shows
 * one charge-blink object per stage and calls ReleaseFire on the release edge, and ReleaseFire
 * picks the bullet level from the same thresholds and resets the charge state. In networked play,
 * blinks, barriers and bullets go through Command methods run on the server and ClientRpc methods
 * run on clients, sent by the CallCmd_/CallRpc_ methods and received by the Invoke handlers,
 * matched by ids registered in the static constructor.
 */
using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public class playerOneFire : NetworkBehaviour
{
	/// <summary>
	/// When set, Start enables roundTripScript and forces makeTracer on, and BulletSetup moves
	/// networked bullets forward by the distance covered in half the measured round trip.
	/// </summary>
	public bool bulletLagFix;
	/// <summary>
	/// Read only by SpawnBullet on a networked non-server client, which then shows a local tracer
	/// while the real bullet is requested from the server.
	/// </summary>
	public bool makeTracer;
	/// <summary>
	/// Speed used only to turn half the round-trip time into extra spawn distance; e.g. 50 × 0.05 s
	/// = 2.5 units.
	/// </summary>
	public float testVelocity = 50;
	public roundTrip roundTripScript;
	/// <summary>
	/// Round-trip time received with Cmd_MakeBullet; it is stored before SpawnBulletLocal runs so
	/// BulletSetup reads the shooter's value.
	/// </summary>
	public float ServerRTT;
	
	private float shot1Recoil;
	private float shot2Recoil;
	private float shot3Recoil;
	public Transform shootBoxObj;
	public Transform barrierPrefab;
	public Transform chargeParticle;
	public Transform chargeParticleOutPrefab;
	public Transform implodeObj;
	/// <summary>
	/// Cleared when a press spawns the implode effect and set again in ReleaseFire, so each charge
	/// makes at most one implode object.
	/// </summary>
	private bool canMakeImplode = true;
	public bool haveBarrier;
	public bool barrierMade;
	/// <summary>
	/// barrierMade as it was at the end of the previous Update, used to detect the frame a held
	/// barrier is let go.
	/// </summary>
	private bool prevBarrierMade;

	public Transform bullet1;
	public Transform bullet2;
	public Transform bullet3;
	public Transform bulletTest;
	public Transform barrier;
	public Transform chargeBlink;
	public Transform chargeBlinkPrefab2;
	public Transform chargeBlinkPrefab3;
	public Transform chargeBlinkPrefab4;
	public Transform bulletExplosionPrefab;
	public Transform bulletPreTrail;
	public Renderer clientBarrier;

	public playerOneMove parentScript;
	public shotScaleChange wedgeScaleScript;
	public shotScaleChange wedgeCaptainScript;
	public colorScript parentColor;
	private Transform circle20SidedThing;
	private colorScript circle20SidedColor;

	public bool isClientNetworkMode;

	public bool chargeBlinkMade1;
	public bool chargeBlinkMade2;
	public bool chargeBlinkMade3;
	public bool chargeBlinkMade4;
	public bool chargeBlinkMade5;
	/// <summary>
	/// Grows by Time.deltaTime × SetVariables.ChargeMod while charging and is compared against the
	/// chargeLevelNN thresholds; CancelCharge, ReleaseFire and barrier release reset it to 0.
	/// </summary>
	public float chargeLevel = 0;
	private float chargeLevelPrevious = 0;
	public float particleNum = 0;
	public float particleCounter = -1;
	public int whichPlayer = 1;
	public bool sideLeft = true;
	public playerOneMove otherScript;
	/// <summary>
	/// Multiplies the base part of every bullet force; Update sets it to 0.1 while theStick.ku is
	/// true and to 1 otherwise.
	/// </summary>
	private float stickFactor = 1;
	/// <summary>
	/// Ascending charge thresholds, overwritten in Start: [12,23) gives a level 1 shot, [23,34)
	/// level 2, [34,45) level 3, and 45 or more a barrier. With the defaults 1 to 4, a release at
	/// 2.5 fires level 2.
	/// </summary>
	private float chargeLevel12 = 1;
	private float chargeLevel23 = 2;
	private float chargeLevel34 = 3;
	private float chargeLevel45 = 4;
	private float chargeLevel56 = 5;
	public colorScript barrierColorScript;
	public barrierHitAnything barrierScript;
	public bool botCharging;
	public bool lastBotCharging;
	
	public bool canShoot = true;
	public bool charging;
	private Rigidbody myRigidbody;
	/// <summary>
	/// Button state from the previous frame; comparing it with the current state finds presses and
	/// releases even on frames where the down or up event is not reported.
	/// </summary>
	private bool lastButtonState;
	/// <summary>
	/// Set while or after a barrier is held, so a held button does not start a new charge and a
	/// release fires no level 1 shot; ReleaseFire clears it.
	/// </summary>
	private bool barrierTouchRelease;
	/// <summary>
	/// Seconds counter that Update grows every unpaused frame and Recoil resets; the tap-shot
	/// cooldown checks compare against it.
	/// </summary>
	private float lastShotTime;
	private LayerMask mask;
	private bool inputGetButton;
	private bool inputGetButtonDown;
	private bool inputGetButtonUp;
	private float networkBoost;
	private bool positionNetworkBlink;
	private bool madeNetworkBarrier;
	private int netP1ScorePrev;
	private int netP2ScorePrev;
	private bulletShrink bulletShrinkScript;
	private playerNetworkSetup networkSetupScript;
	private playerNetSpawner netSpawner;

	//uNet stuff
	public GameObject barrierObj;
	private bool unetHeld = true;
	/// <summary>
	/// When another script sets this, the next Update clears it and hides the clientBarrier
	/// renderer through both the Command and the Rpc path.
	/// </summary>
	[HideInInspector]
	public bool unetDroppedBarrier = false;

	/// <summary>
	/// Ids that pair each Command and ClientRpc with its receive handler; assigned and registered
	/// in the static constructor and written into every outgoing call.
	/// </summary>
	private static int kCmdCmd_DisableChargeBlink;
	private static int kCmdCmd_ActivateChargeBlink;
	private static int kCmdCmd_UnetKillCharge;
	private static int kCmdCmd_MakeBarrier;
	private static int kCmdCmd_KillClientBarrierGraphic;
	private static int kCmdCmd_MakeBullet;
	private static int kRpcRpc_DisableChargeBlink;
	private static int kRpcRpc_ActivateAchargeBlink;
	private static int kRpcRpc_KillClientBarrierGraphic;
	private static int kRpcRpc_SetBarrierObj;
	private static int kRpcRpc_Recoil;

	/// <summary>
	/// Returns the counter lastShotTime, which counts up from the 0, 0.1 or 0.2 that Recoil set at
	/// the last shot.
	/// </summary>
	public virtual float TimeSinceLastShot(){
		return lastShotTime;
	}

	/// <summary>
	/// Maps a stage 1–5 to the threshold loaded in Start; any other value returns 0.
	/// </summary>
	public virtual float GetChargeLevelTime(int chargeLevel){
		switch (chargeLevel) {
			case 1:
				return chargeLevel12;
			case 2:
				return chargeLevel23;
			case 3:
				return chargeLevel34;
			case 4:
				return chargeLevel45;
			case 5:
				return chargeLevel56;
			default:
				return 0;
		}
	}

	/// <summary>
	/// Copies recoil strengths, player identity and charge thresholds from global settings once;
	/// the thresholds must be loaded before the first Update compares chargeLevel with them.
	/// </summary>
	public virtual void Start () {
		// Enabling roundTripScript gives SpawnBullet a roundTripTime to send with each networked
		// shot.
		if(bulletLagFix){
			roundTripScript.enabled = true;
			makeTracer = true;
		}
		// The shoot box's parent rigidbody is the body Recoil pushes.
		myRigidbody = shootBoxObj.transform.parent.GetComponent<Rigidbody>();
		
		shot1Recoil = SetVariables.Shot1Recoil;
		shot2Recoil = SetVariables.Shot2Recoil;
		shot3Recoil = SetVariables.Shot3Recoil;

		// whichPlayer is taken from the movement script before the loop below copies it into every
		// child playSound script.
		whichPlayer = parentScript.whichPlayer;
		sideLeft = parentScript.sideLeft;

		mask = 1 << 24; //Should only collide with walls

		// With tap-to-shoot the level 1 threshold is 0, so any release below chargeLevel23 fires a
		// level 1 shot, and no implode effect is spawned on press.
		if (SetVariables.TapToShoot) chargeLevel12 = 0;
		else chargeLevel12 = SetVariables.ChargeMod12;
		chargeLevel23 = SetVariables.ChargeMod23;
		chargeLevel34 = SetVariables.ChargeMod34;
		chargeLevel45 = SetVariables.ChargeMod45;
		chargeLevel56 = SetVariables.ChargeMod56;

		networkSetupScript = (playerNetworkSetup)shootBoxObj.transform.parent.GetComponent(typeof(playerNetworkSetup));
		netSpawner = (playerNetSpawner)shootBoxObj.transform.parent.GetComponent(typeof(playerNetSpawner));
		
		// Set network team of all playSound scripts
		playSound[] playSoundScripts = this.GetComponentsInChildren<playSound>(true);
		// GetComponentsInChildren with true also returns inactive children, so disabled sound
		// objects get the player number too.
		foreach (playSound script in playSoundScripts) {
			script.whichPlayer = whichPlayer;
		}
	}

	public virtual void SetClientNetworkMode(){
		isClientNetworkMode = true;
	}

	/// <summary>
	/// Drops the current charge without firing. barrierMade is cleared only if the charge had
	/// reached 6 or more, and an active blink is hidden directly in local play or through the
	/// server in networked play.
	/// </summary>
	public virtual void CancelCharge(){
		bool t = true;
		if (barrierMade == t){
			if (this.chargeLevel >= 6.0f) {
				barrierMade = false;
			}
		}
		// Relies on circle20SidedThing having been cached by ActivateChargeBlink.
		if (chargeBlinkMade2 == t || chargeBlinkMade3 == t || chargeBlinkMade4 == t || chargeBlinkMade5 == t) { 
			if (chargeBlink != null) {
				bulletShrinkScript = (bulletShrink)circle20SidedThing.GetComponent(typeof(bulletShrink));
				bulletShrinkScript.forCharge = true;
				if (!Globals.UnetMultiplayer) this.DisableChargeBlink();
				else this.CallCmd_DisableChargeBlink();
			}
		}
		chargeBlinkMade2 = false;
		chargeBlinkMade3 = false;
		chargeBlinkMade4 = false;
		chargeBlinkMade5 = false;
		chargeLevel = 0;
		// Clearing the opponent's bulletHitting flag keeps the next Update from cancelling again
		// straight away.
		otherScript.bulletHitting = false;
		botCharging = false; //Make sure to get rid of this if not using bots
		lastBotCharging = false;
	}

	/// <summary>
	/// Resumes charging only if the button was held last frame and is still held.
	/// </summary>
	public virtual void RestartCharge() {
		if (lastButtonState && inputGetButton) charging = true;
	}

	/// <summary>
	/// Runs on the server and forwards to every client, so all copies of this player hide their
	/// blinks.
	/// </summary>
	[Command]
	public virtual void Cmd_DisableChargeBlink() {
		this.CallRpc_DisableChargeBlink();
	}

	[ClientRpc]
	public virtual void Rpc_DisableChargeBlink() {
		this.DisableChargeBlink();
	}

	public virtual void DisableChargeBlink(){
		chargeBlinkPrefab2.gameObject.SetActive(false);
		chargeBlinkPrefab3.gameObject.SetActive(false);
		chargeBlinkPrefab4.gameObject.SetActive(false);		
	}

	/// <summary>
	/// Server relay: the stage is passed unchanged to all clients, which run ActivateChargeBlink.
	/// </summary>
	[Command]
	public virtual void Cmd_ActivateChargeBlink(int chargeLevel) {
		this.CallRpc_ActivateAchargeBlink(chargeLevel);
	}

	[ClientRpc]
	public virtual void Rpc_ActivateAchargeBlink(int chargeLevel) {
		this.ActivateChargeBlink(chargeLevel);
	}

	/// <summary>
	/// Vibrates only for a human player. In local play the controller number equals whichPlayer; in
	/// networked play only the locally controlled copy vibrates, always on controller 1. Stages
	/// other than 1–4 do nothing.
	/// </summary>
	public virtual void VibrateController(int chargeLevel){
		// Do not vibrate if this player is a bot
		if (MotherBrain.IsBotControlled(whichPlayer)) {
			return;
		}

		int whichController;
		if(!Globals.UnetMultiplayer){
			whichController = whichPlayer;
		}
		else{
			if(parentScript.networkSetupScript.locallyControlled){
				whichController = 1;
			}
			else return;
		}
		// Stages 1 and 2 share the same settings; stage 4 is shorter at 0.1 s.
		switch (chargeLevel) {
			case 1:
				Vibration.Instance.Vibrate(whichController, 0.15f, 0, 255);
				break;
			case 2:
				Vibration.Instance.Vibrate(whichController, 0.15f, 0, 255);
				break;
			case 3:
				Vibration.Instance.Vibrate(whichController, 0.15f, 255, 255);
				break;
			case 4:
				Vibration.Instance.Vibrate(whichController, 0.1f, 0, 255);
				break;
		}
	}

	/// <summary>
	/// For stage 2, 3 or 4 it shows exactly one blink object and sets only the matching made flag,
	/// which stops Update from triggering that stage again. Any other value switches nothing, so
	/// chargeBlink must already be set.
	/// </summary>
	public virtual void ActivateChargeBlink(int chargeLevel){
		switch (chargeLevel) {
			case 2:
				VibrateController(1);
				chargeBlinkPrefab2.gameObject.SetActive(true);
				chargeBlinkPrefab3.gameObject.SetActive(false);
				chargeBlinkPrefab4.gameObject.SetActive(false);
				this.chargeBlink = chargeBlinkPrefab2;
				chargeBlinkMade2 = true;
				chargeBlinkMade3 = false;
				chargeBlinkMade4 = false;
				break;
			case 3:
				VibrateController(2);
				chargeBlinkPrefab2.gameObject.SetActive(false);
				chargeBlinkPrefab3.gameObject.SetActive(true);
				chargeBlinkPrefab4.gameObject.SetActive(false);
				this.chargeBlink = chargeBlinkPrefab3;
				chargeBlinkMade2 = false;
				chargeBlinkMade3 = true;
				chargeBlinkMade4 = false;
				break;
			case 4:
				VibrateController(3);
				chargeBlinkPrefab2.gameObject.SetActive(false);
				chargeBlinkPrefab3.gameObject.SetActive(false);
				chargeBlinkPrefab4.gameObject.SetActive(true);
				this.chargeBlink = chargeBlinkPrefab4;
				chargeBlinkMade2 = false;
				chargeBlinkMade3 = false;
				chargeBlinkMade4 = true;
				break;
		}
		
		this.PositionChargeBlink();
		//get the 20 sided circle inside the chargeBlink object
		circle20SidedThing = chargeBlink.transform.Find("circle20Sided");
		// circle20SidedThing is cached here and later used by CancelCharge, ReleaseFire and the
		// barrier branch of Update.
		bulletShrinkScript = (bulletShrink)circle20SidedThing.GetComponent(typeof(bulletShrink));
		bulletShrinkScript.forCharge = true;
		
		// Each new stage restarts the blink at half size.
		chargeBlink.transform.localScale = Vector3.one * 0.5f;
		
		wedgeScaleScript.canScale = true;
		wedgeCaptainScript.canScale = true;
	}

	/// <summary>
	/// The per-frame order matters. Input is read first, then the spawn and pause checks may stop
	/// early. Press and release are compared with last frame's state before barrier holding and the
	/// network hand-off run. The charge then grows, and button and bot states are saved last for
	/// the next frame.
	/// </summary>
	public virtual void Update () {
		if(Globals.ShipSelect) return;
		
		// Local play reads the controller of whichPlayer. Networked play reads controller 1 only
		// on the locally controlled copy and leaves remote copies with their previous values.
		if(!Globals.UnetMultiplayer){
			inputGetButton = InputWrapper.GetButton("Shoot", whichPlayer);
			inputGetButtonDown = InputWrapper.GetButtonDown("Shoot", whichPlayer);
			inputGetButtonUp = InputWrapper.GetButtonUp("Shoot", whichPlayer);
		}

		if(Globals.UnetMultiplayer && networkSetupScript.locallyControlled){ //Need to get button state for the local models
			inputGetButton = InputWrapper.GetButton("Shoot", 1);
			inputGetButtonDown = InputWrapper.GetButtonDown("Shoot", 1);
			inputGetButtonUp = InputWrapper.GetButtonUp("Shoot", 1);
		}

		// A press while stuck in spawn only frees the player. Returning before lastButtonState is
		// saved means a button still held next frame counts as a new press if the saved state was
		// false.
		if(Globals.UnetMultiplayer && parentScript.stuckInSpawn){
			if(inputGetButton || inputGetButtonDown){
				parentScript.stuckInSpawn = false;
				parentScript.UnstickSpawnBubble();
				return;
			}
		}
		
		// Paused local games skip everything. Networked games keep running with the button forced
		// to released, so a charge in progress is released this frame.
		if(Globals.GamePaused!=0 && !Globals.UnetMultiplayer) return;

		if(Globals.GamePaused!=0){
			inputGetButton = false;
			inputGetButtonDown = false;
			inputGetButtonUp = false;
		}
			
		lastShotTime += Time.deltaTime;
		
		bool botControlled = true;
		// Only objects with a BotBrain count as bot controlled; for everyone else botCharging is
		// forced false, so the bot release test cannot fire.
		if((BotBrain)shootBoxObj.transform.parent.gameObject.GetComponent(typeof(BotBrain))==null){
			botCharging = false;
			botControlled = false;
		}

		// Being hit by the other player's bullet cancels the charge without firing.
		if (otherScript.bulletHitting){
			this.CancelCharge();	
		}
		if(theStick.ku){
			stickFactor = 0.1f;
		}
		else{
			stickFactor = 1;
		}
	
		bool realInputButton = inputGetButton;

		// A press is either the button-down event or a button held now but not last frame; it
		// starts charging only outside tutorial mode and while canShoot is true.
		if (inputGetButtonDown || ((realInputButton) && !lastButtonState)) {
			//Pressing Charge button.
			if(canShoot && !Globals.TutorialMode){
				// One implode effect per charge, parented to this object so it moves with the
				// ship.
				if (canMakeImplode && !SetVariables.TapToShoot){
					Transform implosionVet = (Transform)Instantiate(implodeObj, shootBoxObj.transform.position+this.transform.forward*0.5f, Quaternion.identity);
					implosionVet.transform.parent = this.gameObject.transform;
					canMakeImplode = false;
				}
				charging = true;
			}
		}
		
		//Make sure charging is false while you are holding a barrier
		if(barrierTouchRelease){
			charging = false;
		}
		
		// Human players fire on the release edge or up event, and bots on the frame botCharging
		// goes from true to false; both require canShoot.
		if ((!botControlled && canShoot && ((lastButtonState && !realInputButton) || inputGetButtonUp)) || (!botCharging && lastBotCharging && canShoot)) {
			//Releasing Button.
			if(!Globals.TutorialMode) ReleaseFire();
		}
		
		// If the barrier object is gone, a held barrier is forgotten and its charge dropped, so
		// the next press starts from 0.
		if (this.barrier == null) {
			if (barrierMade == true) chargeLevel = 0;
			barrierMade = false;
		}

		// barrierScript is set only while this player holds a barrier. Once the barrier touches
		// anything it is let go and all charge state is cleared. Clearing lastButtonState makes a
		// still-held button read as a new press, but barrierTouchRelease keeps charging off until
		// ReleaseFire runs on release.
		if (barrierScript != null) {
			barrier barrierHeld = null;
			barrierHeld = this.barrier.GetComponent("barrier") as barrier; 
			if (barrierScript.touchedAnything && barrierHeld.beingHeld) {
				barrierHeld.beingHeld = false;
				barrierMade = false;
				chargeLevel = 0;
				barrierScript = null;
				this.barrier = null;
				barrierTouchRelease = true;
				chargeBlinkMade2 = false;
				chargeBlinkMade3 = false;
				chargeBlinkMade4 = false;
				chargeBlinkMade5 = false;
				lastButtonState = false;
				return;
			}
		}


		// A held barrier is pinned 3 units ahead of the shoot box each frame and turned with the
		// ship.
		if (barrierMade == true) {
			barrier barrierHold = null;
			barrierHold = this.barrier.GetComponent("barrier") as barrier;
			this.barrier.transform.position = shootBoxObj.transform.position+this.transform.forward * 3;
			this.barrier.transform.rotation = this.transform.rotation;
			barrierHold.beingHeld = true;
		}

		// On the frame a networked barrier is let go, its collider and graphics are enabled on all
		// clients, and the server also hides the clients' clientBarrier renderer.
		if (prevBarrierMade == true && barrierMade == false && Globals.UnetMultiplayer && this.barrier!=null){
			barrier bullet2 = this.barrier.GetComponent("barrier") as barrier;
			bullet2.CallRpc_EnableCollider();
			bullet2.CallRpc_EnableGraphics();

			if(Globals.UnetMultiplayer && isServer) CallRpc_KillClientBarrierGraphic();
		}

		// Both calls are made: the Command path works from a client, and the Rpc path only from
		// the server, where the Command path also runs directly.
		if(Globals.UnetMultiplayer && this.barrier!=null){
			barrierHitAnything barrierHit = this.barrier.GetComponent("barrierHitAnything") as barrierHitAnything;
			if(barrierHit.touchedAnything){
				CallCmd_KillClientBarrierGraphic();
				CallRpc_KillClientBarrierGraphic();
			}
		}

		if(unetDroppedBarrier){
			unetDroppedBarrier = false;
			CallCmd_KillClientBarrierGraphic();
			CallRpc_KillClientBarrierGraphic();
		}

		// Saved after the release check above so the next frame can see the change from true to
		// false.
		prevBarrierMade = barrierMade;

		// Active blinks follow the ship every frame.
		if (chargeBlinkMade2 == true || chargeBlinkMade3 == true || chargeBlinkMade4 == true || chargeBlinkMade5 == true) {
			if (chargeBlink != null) {
				this.PositionChargeBlink();
			}
		}
		
		// Reads as (charging and not bot controlled) or botCharging; the charge also pauses while
		// falling or while canShoot is false.
		if (charging == true && !botControlled || botCharging) {
			if (otherScript.isFalling == false && canShoot){
				// Example with ChargeMod 1 at 60 fps: each frame adds about 0.0167, so a threshold
				// of 2 is reached after about 2 s of holding.
				chargeLevel += 1 * Time.deltaTime*SetVariables.ChargeMod;
				if (chargeLevel > 0.2f && chargeLevel < chargeLevel56) particleCounter += 1 * Time.deltaTime;
				// Each stage blink triggers once because its made flag guards it. The first stage
				// also waits until lastShotTime passes TapShotCooldown, the same condition
				// ReleaseFire uses for a level 1 shot.
				if (chargeLevel >= chargeLevel12 && chargeLevel < chargeLevel23 && !chargeBlinkMade2 && lastShotTime > SetVariables.TapShotCooldown) {
					if(!Globals.UnetMultiplayer) ActivateChargeBlink(2);
					else CallCmd_ActivateChargeBlink(2);
				}
				if (chargeLevel >= chargeLevel23 && chargeLevel < chargeLevel34 && !chargeBlinkMade3) {
					if(!Globals.UnetMultiplayer) ActivateChargeBlink(3);
					else CallCmd_ActivateChargeBlink(3);
				}
				if (chargeLevel >= chargeLevel34 && chargeLevel < chargeLevel45 && !chargeBlinkMade4) {
					if(!Globals.UnetMultiplayer) ActivateChargeBlink(4);
					else CallCmd_ActivateChargeBlink(4);
				}
				// The barrier is made only once per charge, since barrierMade stays true while it
				// is held.
				if (chargeLevel >= chargeLevel45 && !barrierMade) {
					//make a barrier shield
					if (MotherBrain.IsBotControlled(whichPlayer)) {
						// BOTS DO NOT HAVE BARRIER RIGHT NOW
						chargeLevel -= 0.2f;
						// Bots drop 0.2 below the barrier threshold and release at once. With
						// thresholds 3 and 4, a charge of 4.01 becomes 3.81 and fires level 3. The
						// last states are saved here because the return skips the end of Update.
						ReleaseFire();
						lastBotCharging = botCharging;
						lastButtonState = inputGetButton;
						return;
					} else {
						VibrateController(4);
						chargeBlinkMade5 = false;
						if (chargeBlink != null) {
							bulletShrinkScript = (bulletShrink)circle20SidedThing.GetComponent(typeof(bulletShrink));
							bulletShrinkScript.forCharge = true;
							if(!Globals.UnetMultiplayer) this.DisableChargeBlink();
							else this.CallCmd_DisableChargeBlink();
						}

						// A ray starts 0.7 units behind the shoot box and runs 2 units forward
						// against layer 24 only. On a hit the ship is moved back 4 units before
						// the barrier is placed 3 units ahead.
						RaycastHit hit;
						Vector3 start = shootBoxObj.transform.position - this.transform.forward.normalized*0.7f;
						if(Physics.Raycast(start, this.transform.forward, out hit, 2, mask)){
							shootBoxObj.transform.parent.position -= this.transform.forward.normalized*4;
						}
					
						// Networked copies set barrierMade and barrierTouchRelease themselves at
						// once, since MakeBarrier runs on the server.
						if(!Globals.UnetMultiplayer) this.MakeBarrier();
						else{
							CallCmd_MakeBarrier();
							barrierMade = true;
							barrierTouchRelease = true;
						}
					}
				}
			}
		}

		// positionNetworkBlink keeps the blink following the ship even when no made flag is set.
		if(positionNetworkBlink && chargeBlink!=null) PositionChargeBlink();
		
		// Saved last so the next frame's edge checks compare against this frame.
		lastBotCharging = botCharging;
		lastButtonState = inputGetButton;
		chargeLevelPrevious = this.chargeLevel;
	}

	/// <summary>
	/// Lets a client's release clear barrierMade on the server copy, which keeps pinning the
	/// barrier while it is true.
	/// </summary>
	[Command]
	public virtual void Cmd_UnetKillCharge() {
		barrierMade = false;
	}

	/// <summary>
	/// The server builds and spawns the barrier, then tells clients to show their clientBarrier
	/// renderer.
	/// </summary>
	[Command]
	public virtual void Cmd_MakeBarrier() {
		this.MakeBarrier();
		this.CallRpc_SetBarrierObj();
	}

	[Command]
	public virtual void Cmd_KillClientBarrierGraphic() {
		this.CallRpc_KillClientBarrierGraphic();
	}

	[ClientRpc]
	public virtual void Rpc_KillClientBarrierGraphic() {
		clientBarrier.enabled = false;
	}

	[ClientRpc]
	public virtual void Rpc_SetBarrierObj() {
		// A host runs client RPCs too, so the server copy is excluded here.
		if(!isServer) clientBarrier.enabled = true;
	}

	/// <summary>
	/// Takes a barrier from the pool. If the pool is empty it saves the input states and returns
	/// with barrierMade still false, so Update tries again next frame while the charge stays at or
	/// above chargeLevel45. On success it places the barrier 3 units ahead and links its hit script
	/// back to this component. It also records the maker, counts the barrier as shot type 4 and, in
	/// networked play, spawns it for all clients.
	/// </summary>
	public virtual void MakeBarrier() {
		this.barrierObj = ObjectPool.current.GetPoolObj("Barrier");
		if(this.barrierObj==null){ //if no barriers are ready, dont make one
			print("barrier pool was empty!!");
			lastBotCharging = botCharging;
			lastButtonState = inputGetButton;
			return;
		}
		this.barrier = this.barrierObj.transform;
		this.barrier.position = shootBoxObj.transform.position+this.transform.forward * 3;
		this.barrier.rotation = shootBoxObj.transform.rotation;
		barrierScript = (barrierHitAnything)this.barrier.GetComponent(typeof(barrierHitAnything));
		barrierScript.fireScript = this;
		barrier holdThisBarrier = (barrier)this.barrierObj.GetComponent("barrier");
		holdThisBarrier.madeByPlayer = whichPlayer;
		barrierObj.SetActiveRecursively(true);
		gameStatTracker.Instance.AddShotFired(whichPlayer, 4);
		barrierMade = true;
		if(Globals.UnetMultiplayer) NetworkServer.Spawn(this.barrierObj);
	}


	/// <summary>
	/// Lets go of barrierObj and calls Bump on its hit script; barrierMade and the charge are left
	/// to the caller.
	/// </summary>
	public virtual void DropBarrier(){
		if(barrierObj!=null){ //might be redundant
			barrier getScript = barrierObj.GetComponent("barrier") as barrier;
			if(getScript!=null){
				getScript.beingHeld = false;
			}
			barrierHitAnything getScript2 = barrierObj.gameObject.GetComponent(typeof(barrierHitAnything)) as barrierHitAnything;
			if(getScript2!=null){
				getScript2.Bump();
			}
		}
	}
	
	/// <summary>
	/// The blink sits 0.5 units ahead of and 0.8 units above the shoot box, facing the same way.
	/// </summary>
	private void PositionChargeBlink(){
		chargeBlink.transform.position = shootBoxObj.transform.position+this.transform.forward*0.5f + new Vector3(0,0.8f,0);
		chargeBlink.transform.rotation = shootBoxObj.transform.rotation;
	}

	
	/// <summary>
	/// Fires according to chargeLevel. The bullet ranges do not overlap, so at most one SpawnBullet
	/// runs, and level 1 also needs the tap cooldown passed and no barrier just released. With
	/// thresholds 1 to 4, a release at 0.5 fires nothing. All charge state is then reset for the
	/// next press.
	/// </summary>
	public virtual void ReleaseFire (){
		// A non-server client clears barrierMade on the server so its copy stops pinning the
		// barrier.
		if(Globals.UnetMultiplayer && !isServer) CallCmd_UnetKillCharge();
		if(!Globals.UnetMultiplayer) DisableChargeBlink();
		else CallCmd_DisableChargeBlink();

		if (chargeLevel >= chargeLevel12 && chargeLevel < chargeLevel23 && lastShotTime > SetVariables.TapShotCooldown && !barrierTouchRelease) {
			SpawnBullet(1);
		}
		if (chargeLevel >= chargeLevel23 && chargeLevel < chargeLevel34) {
			SpawnBullet(2);
		}
		if (chargeLevel >= chargeLevel34 && chargeLevel < chargeLevel45) {
			SpawnBullet(3);
		}
		// Releasing while holding a barrier lets the barrier go instead of firing.
		if (barrierMade == true && chargeLevel >= chargeLevel45){
			barrierMade = false;
			if (this.barrier != null) {	
				barrier bullet2 = null;
				bullet2 = this.barrier.GetComponent("barrier") as barrier;
				bullet2.beingHeld = false;
			}
		}
		madeNetworkBarrier = false;
		if (chargeBlinkMade2 == true || chargeBlinkMade3 == true || chargeBlinkMade4 == true || chargeBlinkMade5 == true) { 
			if (chargeBlink != null) {
				// The circle returns to its initial scale, and its shrink script restarts outside
				// charge mode.
				bulletShrinkScript = (bulletShrink)circle20SidedThing.GetComponent(typeof(bulletShrink));
				circle20SidedThing.transform.localScale = bulletShrinkScript.initialScale;
				bulletShrinkScript.phase = 1;
				bulletShrinkScript.count = 0;
				bulletShrinkScript.countSpeed = 6;
				bulletShrinkScript.forCharge = false;
			}
		}
		chargeBlinkMade2 = false;
		chargeBlinkMade3 = false;
		chargeBlinkMade4 = false;
		chargeBlinkMade5 = false;
		chargeLevel = 0;
		charging = false;
		canMakeImplode = true;
		barrierTouchRelease = false;
	}

	/// <summary>
	/// Runs on the server. It stores the client's round-trip time first so BulletSetup can use it,
	/// then spawns the bullet and tells clients to apply recoil.
	/// </summary>
	[Command]
	public virtual void Cmd_MakeBullet(int level, float sentRTT) {
		ServerRTT = sentRTT;

		this.SpawnBulletLocal(level);
		this.CallRpc_Recoil(level);
	}

	[ClientRpc]
	public virtual void Rpc_Recoil(int level) {
		// The server copy already recoiled in SpawnBulletLocal, so only clients apply it here.
		if(!isServer) this.Recoil(level);
	}

	/// <summary>
	/// A networked non-server client with makeTracer first shows a local, unspawned tracer, then
	/// asks the server for the real bullet; a host reaches Cmd_MakeBullet directly through
	/// CallCmd_MakeBullet.
	/// </summary>
	private void SpawnBullet(int level){
		if(!Globals.UnetMultiplayer) this.SpawnBulletLocal(level);
		else{
			if(!isServer && makeTracer) this.SpawnBulletTracer(level);
			this.CallCmd_MakeBullet(level, roundTripScript.roundTripTime);
		}

	}
	
	private void SpawnBulletLocal(int level){
		// The ship's own velocity adds to the bullet force unless stunTimer is above -0.5, in
		// which case the boost is 0.
		float boost = parentScript.myVelocity;
		if (parentScript.stunTimer > -0.5f) {
			boost = 0;
		}

		// Pool keys run from "Lvl1" to "Lvl3"; BulletSetup returns at once if the pool gives null.
		GameObject bullet = ObjectPool.current.GetPoolObj("Lvl"+level);
		BulletSetup(bullet, level, boost, this.transform.position, this.transform.rotation);
		if(Globals.UnetMultiplayer) NetworkServer.Spawn(bullet);
		this.Recoil(level);
	}

	private void SpawnBulletTracer(int level){
		float boost = parentScript.myVelocity;
		if (parentScript.stunTimer > -0.5f) {
			boost = 0;
		}
		
		GameObject bullet = ObjectPool.current.GetPoolObj("Lvl"+level);
		TracerSetup(bullet, level, boost, this.transform.position, this.transform.rotation);
	}
	
	/// <summary>
	/// With ShotRecoil on, the ship is pushed opposite its facing. lastShotTime becomes 0, 0.1 or
	/// 0.2, so after a level 3 shot any cooldown passes 0.2 s sooner than after a level 1 shot.
	/// Other levels only enable wedge scaling.
	/// </summary>
	private void Recoil(int level){
		if (wedgeScaleScript != null && wedgeCaptainScript != null) {
			wedgeScaleScript.canScale = true;
			wedgeCaptainScript.canScale = true;
		}
		
		switch (level) {
			case 1:
				if (SetVariables.ShotRecoil) myRigidbody.AddForce(-this.transform.forward*shot1Recoil);
				lastShotTime = 0;
				break;
			case 2:
				if (SetVariables.ShotRecoil) myRigidbody.AddForce(-this.transform.forward*shot2Recoil);
				lastShotTime = 0.1f;
				break;
			case 3:
				if (SetVariables.ShotRecoil) myRigidbody.AddForce(-this.transform.forward*shot3Recoil);
				lastShotTime = 0.2f;
				break;
		}
		
	}
	
	/// <summary>
	/// Prepares a local tracer placed 1 unit ahead of the shoot box, coloured as walls rather than
	/// as a player, and pushed with the same force as a real bullet, but neither network-spawned
	/// nor counted in stats.
	/// </summary>
	public virtual void TracerSetup(GameObject bullet, int level, float boost, Vector3 sentPos, Quaternion sentRot) {
		if(bullet==null){
			return;
		}

		bullet.transform.position = this.shootBoxObj.transform.position + this.transform.rotation*new Vector3(0,0,1);
		bullet.transform.rotation = this.transform.rotation;

		bullet.SetActiveRecursively(true);
		
		if(SetVariables.MakePreTrail) Instantiate(this.bulletPreTrail, bullet.transform.position, bullet.transform.rotation);
		colorScript bulletColorScript = (colorScript)bullet.GetComponentInChildren(typeof(colorScript));
		bulletCollisions bulletScript = (bulletCollisions)bullet.GetComponent(typeof(bulletCollisions));
		bulletScript.firedByPlayer = whichPlayer;
		bulletColorScript.PlayerOne = false;
		bulletColorScript.PlayerTwo = false;
		bulletColorScript.PlayerThree = false;
		bulletColorScript.PlayerFour = false;
		bulletColorScript.Walls = true;
		bulletColorScript.forceColorChange = true;
		bulletColorScript.UVStuff();
		
		switch (level) {
			case 1:
				bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward*(2800*SetVariables.Bullet2Speed*stickFactor+boost*(200*SetVariables.Bullet2Speed)));
				break;
			case 2:
				bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward*(5250*SetVariables.Bullet3Speed*stickFactor + boost*(375*SetVariables.Bullet3Speed)));
				break;
			case 3:
				bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward*(42000*SetVariables.Bullet5Speed*stickFactor + boost*(3000*SetVariables.Bullet5Speed)));
				break;
		}

		// The shooter's own object is handed to tempCollisionIgnore with ignoreLength 1, so the
		// new bullet ignores it at first.
		tempCollisionIgnore ignoreScript = (tempCollisionIgnore)bullet.gameObject.AddComponent(typeof(tempCollisionIgnore));
      	ignoreScript.setCollider(shootBoxObj.transform.parent.gameObject);
		ignoreScript.ignoreLength = 1;
	}

	/// <summary>
	/// Places, colours, launches and counts a pooled bullet. Local play spawns it 1 unit ahead of
	/// the shoot box; networked play moves it to sentPos plus sentRot times a forward offset.
	/// </summary>
	public virtual void BulletSetup(GameObject bullet, int level, float boost, Vector3 sentPos, Quaternion sentRot) {
		if(bullet==null){
			return;
		}
		
		//Network
		bullet.transform.position = shootBoxObj.transform.position + this.transform.rotation*new Vector3(0,0,1);

		bullet.transform.rotation = this.transform.rotation;
		
		float recalcDist = 0;
		float calcTravelTime;
		
		if(Globals.UnetMultiplayer){
			// Half the round trip times testVelocity gives the extra distance: ServerRTT 0.1 and
			// testVelocity 50 give 0.05 × 50 = 2.5 units further forward.
			if(bulletLagFix){
				calcTravelTime = ServerRTT/2;
				recalcDist = testVelocity*calcTravelTime; //distance at which to spawn it correctly
				print(recalcDist + " " + calcTravelTime);
			}


			bullet.transform.position = sentPos + sentRot*new Vector3(0,0,1.7351f + recalcDist); //1.7351 adjustment for specific bot, specific to bot prefab in Earth
			bullet.transform.rotation = sentRot;
		}
		//End Network
		
		bullet.SetActiveRecursively(true);
		
		if(SetVariables.MakePreTrail) Instantiate(this.bulletPreTrail, bullet.transform.position, bullet.transform.rotation);
		colorScript bulletColorScript = (colorScript)bullet.GetComponentInChildren(typeof(colorScript));
		bulletCollisions bulletScript = (bulletCollisions)bullet.GetComponent(typeof(bulletCollisions));
		bulletScript.firedByPlayer = whichPlayer;
		// Player flags are cleared and then copied from the shooter's colorScript, so the bullet
		// takes that player's colour.
		bulletColorScript.PlayerOne = false;
		bulletColorScript.PlayerTwo = false;
		bulletColorScript.PlayerThree = false;
		bulletColorScript.PlayerFour = false;
		bulletColorScript.PlayerOne = parentColor.PlayerOne;
		bulletColorScript.PlayerTwo = parentColor.PlayerTwo;
		bulletColorScript.PlayerThree = parentColor.PlayerThree;
		bulletColorScript.PlayerFour = parentColor.PlayerFour;
		bulletColorScript.forceColorChange = true;
		bulletColorScript.UVStuff();
		
		// Force is base × speed setting × stickFactor plus boost × a smaller factor. Level 1 with
		// Bullet2Speed 1, stickFactor 1 and boost 10 gives 2800 + 2000 = 4800 along the bullet's
		// forward axis. Levels 1–3 read Bullet2Speed, Bullet3Speed and Bullet5Speed, and other
		// levels get no force.
		switch (level) {
			case 1:
				bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward*(2800*SetVariables.Bullet2Speed*stickFactor+boost*(200*SetVariables.Bullet2Speed)));
				break;
			case 2:
				bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward*(5250*SetVariables.Bullet3Speed*stickFactor + boost*(375*SetVariables.Bullet3Speed)));
				break;
			case 3:
				bullet.GetComponent<Rigidbody>().AddForce(bullet.transform.forward*(42000*SetVariables.Bullet5Speed*stickFactor + boost*(3000*SetVariables.Bullet5Speed)));
				break;
		}

		// Counted only here, so tracers never add to the shot statistics.
		gameStatTracker.Instance.AddShotFired(whichPlayer, level);

		tempCollisionIgnore ignoreScript = (tempCollisionIgnore)bullet.gameObject.AddComponent(typeof(tempCollisionIgnore));
      	ignoreScript.setCollider(shootBoxObj.transform.parent.gameObject);
		ignoreScript.ignoreLength = 1;
	}
	
	/// <summary>
	/// Copies the current displayScores totals into the previous-score fields.
	/// </summary>
	public virtual void NetScores() {
		netP1ScorePrev = displayScores.P1Score;
		netP2ScorePrev = displayScores.P2Score;
	}

	/// <summary>
	/// Command receive handlers run only where a server is active, reading arguments in the order
	/// the matching CallCmd method wrote them.
	/// </summary>
	protected static void InvokeCmdCmd_DisableChargeBlink(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkServer.active) {
			Debug.LogError("Command Cmd_DisableChargeBlink called on client.");
			return;
		}
		((playerOneFire)obj).Cmd_DisableChargeBlink();
	}

	protected static void InvokeCmdCmd_ActivateChargeBlink(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkServer.active) {
			Debug.LogError("Command Cmd_ActivateChargeBlink called on client.");
			return;
		}
		((playerOneFire)obj).Cmd_ActivateChargeBlink((int)reader.ReadPackedUInt32());
	}

	protected static void InvokeCmdCmd_UnetKillCharge(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkServer.active) {
			Debug.LogError("Command Cmd_UnetKillCharge called on client.");
			return;
		}
		((playerOneFire)obj).Cmd_UnetKillCharge();
	}

	protected static void InvokeCmdCmd_MakeBarrier(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkServer.active) {
			Debug.LogError("Command Cmd_MakeBarrier called on client.");
			return;
		}
		((playerOneFire)obj).Cmd_MakeBarrier();
	}

	protected static void InvokeCmdCmd_KillClientBarrierGraphic(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkServer.active) {
			Debug.LogError("Command Cmd_KillClientBarrierGraphic called on client.");
			return;
		}
		((playerOneFire)obj).Cmd_KillClientBarrierGraphic();
	}

	/// <summary>
	/// Reads the packed level and then the round-trip float, the order CallCmd_MakeBullet writes
	/// them.
	/// </summary>
	protected static void InvokeCmdCmd_MakeBullet(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkServer.active) {
			Debug.LogError("Command Cmd_MakeBullet called on client.");
			return;
		}
		((playerOneFire)obj).Cmd_MakeBullet((int)reader.ReadPackedUInt32(), reader.ReadSingle());
	}

	/// <summary>
	/// RPC receive handlers run wherever a client is active, including on a host, which is why
	/// Rpc_Recoil and Rpc_SetBarrierObj check isServer.
	/// </summary>
	protected static void InvokeRpcRpc_DisableChargeBlink(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_DisableChargeBlink called on server.");
			return;
		}
		((playerOneFire)obj).Rpc_DisableChargeBlink();
	}

	protected static void InvokeRpcRpc_ActivateAchargeBlink(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_ActivateAchargeBlink called on server.");
			return;
		}
		((playerOneFire)obj).Rpc_ActivateAchargeBlink((int)reader.ReadPackedUInt32());
	}

	protected static void InvokeRpcRpc_KillClientBarrierGraphic(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_KillClientBarrierGraphic called on server.");
			return;
		}
		((playerOneFire)obj).Rpc_KillClientBarrierGraphic();
	}

	protected static void InvokeRpcRpc_SetBarrierObj(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_SetBarrierObj called on server.");
			return;
		}
		((playerOneFire)obj).Rpc_SetBarrierObj();
	}

	protected static void InvokeRpcRpc_Recoil(NetworkBehaviour obj, NetworkReader reader) {
		if (!NetworkClient.active) {
			Debug.LogError("RPC Rpc_Recoil called on server.");
			return;
		}
		((playerOneFire)obj).Rpc_Recoil((int)reader.ReadPackedUInt32());
	}

	/// <summary>
	/// Each command sender calls the command body directly on a host. A pure client instead writes
	/// the header, the registered id, this object's netId and any arguments, and sends them on
	/// channel 0.
	/// </summary>
	public void CallCmd_DisableChargeBlink() {
		if (!NetworkClient.active) {
			Debug.LogError("Command function Cmd_DisableChargeBlink called on server.");
			return;
		}
		if (isServer) {
			Cmd_DisableChargeBlink();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		// Every command here writes the same two header shorts; the RPC senders use a different
		// second value.
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmd_DisableChargeBlink);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "Cmd_DisableChargeBlink");
	}

	public void CallCmd_ActivateChargeBlink(int chargeLevel) {
		if (!NetworkClient.active) {
			Debug.LogError("Command function Cmd_ActivateChargeBlink called on server.");
			return;
		}
		if (isServer) {
			Cmd_ActivateChargeBlink(chargeLevel);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmd_ActivateChargeBlink);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)chargeLevel);
		SendCommandInternal(networkWriter, 0, "Cmd_ActivateChargeBlink");
	}

	public void CallCmd_UnetKillCharge() {
		if (!NetworkClient.active) {
			Debug.LogError("Command function Cmd_UnetKillCharge called on server.");
			return;
		}
		if (isServer) {
			Cmd_UnetKillCharge();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmd_UnetKillCharge);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "Cmd_UnetKillCharge");
	}

	public void CallCmd_MakeBarrier() {
		if (!NetworkClient.active) {
			Debug.LogError("Command function Cmd_MakeBarrier called on server.");
			return;
		}
		if (isServer) {
			Cmd_MakeBarrier();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmd_MakeBarrier);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "Cmd_MakeBarrier");
	}

	public void CallCmd_KillClientBarrierGraphic() {
		if (!NetworkClient.active) {
			Debug.LogError("Command function Cmd_KillClientBarrierGraphic called on server.");
			return;
		}
		if (isServer) {
			Cmd_KillClientBarrierGraphic();
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmd_KillClientBarrierGraphic);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendCommandInternal(networkWriter, 0, "Cmd_KillClientBarrierGraphic");
	}

	/// <summary>
	/// Writes the level and then the float, in the order InvokeCmdCmd_MakeBullet reads them.
	/// </summary>
	public void CallCmd_MakeBullet(int level, float sentRTT) {
		if (!NetworkClient.active) {
			Debug.LogError("Command function Cmd_MakeBullet called on server.");
			return;
		}
		if (isServer) {
			Cmd_MakeBullet(level, sentRTT);
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)5);
		networkWriter.WritePackedUInt32((uint)kCmdCmd_MakeBullet);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)level);
		networkWriter.Write(sentRTT);
		SendCommandInternal(networkWriter, 0, "Cmd_MakeBullet");
	}

	/// <summary>
	/// Each RPC sender works only on an active server, writing the header, registered id, netId and
	/// arguments and sending them on channel 0.
	/// </summary>
	public void CallRpc_DisableChargeBlink() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_DisableChargeBlink called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_DisableChargeBlink);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_DisableChargeBlink");
	}

	public void CallRpc_ActivateAchargeBlink(int chargeLevel) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_ActivateAchargeBlink called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_ActivateAchargeBlink);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)chargeLevel);
		SendRPCInternal(networkWriter, 0, "Rpc_ActivateAchargeBlink");
	}

	public void CallRpc_KillClientBarrierGraphic() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_KillClientBarrierGraphic called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_KillClientBarrierGraphic);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_KillClientBarrierGraphic");
	}

	public void CallRpc_SetBarrierObj() {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_SetBarrierObj called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_SetBarrierObj);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		SendRPCInternal(networkWriter, 0, "Rpc_SetBarrierObj");
	}

	public void CallRpc_Recoil(int level) {
		if (!NetworkServer.active) {
			Debug.LogError("RPC Function Rpc_Recoil called on client.");
			return;
		}
		NetworkWriter networkWriter = new NetworkWriter();
		networkWriter.Write((short)0);
		networkWriter.Write((short)2);
		networkWriter.WritePackedUInt32((uint)kRpcRpc_Recoil);
		networkWriter.Write(GetComponent<NetworkIdentity>().netId);
		networkWriter.WritePackedUInt32((uint)level);
		SendRPCInternal(networkWriter, 0, "Rpc_Recoil");
	}

	/// <summary>
	/// Runs once for the type before first use, pairing each id with its receive handler; a sender
	/// and its handler must share the same id for the call to arrive.
	/// </summary>
	static playerOneFire() {
		kCmdCmd_DisableChargeBlink = -1754429109;
		NetworkBehaviour.RegisterCommandDelegate(typeof(playerOneFire), kCmdCmd_DisableChargeBlink, InvokeCmdCmd_DisableChargeBlink);
		kCmdCmd_ActivateChargeBlink = 1765886762;
		NetworkBehaviour.RegisterCommandDelegate(typeof(playerOneFire), kCmdCmd_ActivateChargeBlink, InvokeCmdCmd_ActivateChargeBlink);
		kCmdCmd_UnetKillCharge = 1616571557;
		NetworkBehaviour.RegisterCommandDelegate(typeof(playerOneFire), kCmdCmd_UnetKillCharge, InvokeCmdCmd_UnetKillCharge);
		kCmdCmd_MakeBarrier = -6290434;
		NetworkBehaviour.RegisterCommandDelegate(typeof(playerOneFire), kCmdCmd_MakeBarrier, InvokeCmdCmd_MakeBarrier);
		kCmdCmd_KillClientBarrierGraphic = -532233115;
		NetworkBehaviour.RegisterCommandDelegate(typeof(playerOneFire), kCmdCmd_KillClientBarrierGraphic, InvokeCmdCmd_KillClientBarrierGraphic);
		kCmdCmd_MakeBullet = 987914203;
		NetworkBehaviour.RegisterCommandDelegate(typeof(playerOneFire), kCmdCmd_MakeBullet, InvokeCmdCmd_MakeBullet);
		kRpcRpc_DisableChargeBlink = 538188075;
		NetworkBehaviour.RegisterRpcDelegate(typeof(playerOneFire), kRpcRpc_DisableChargeBlink, InvokeRpcRpc_DisableChargeBlink);
		kRpcRpc_ActivateAchargeBlink = -1347775483;
		NetworkBehaviour.RegisterRpcDelegate(typeof(playerOneFire), kRpcRpc_ActivateAchargeBlink, InvokeRpcRpc_ActivateAchargeBlink);
		kRpcRpc_KillClientBarrierGraphic = -1191580603;
		NetworkBehaviour.RegisterRpcDelegate(typeof(playerOneFire), kRpcRpc_KillClientBarrierGraphic, InvokeRpcRpc_KillClientBarrierGraphic);
		kRpcRpc_SetBarrierObj = 703426743;
		NetworkBehaviour.RegisterRpcDelegate(typeof(playerOneFire), kRpcRpc_SetBarrierObj, InvokeRpcRpc_SetBarrierObj);
		kRpcRpc_Recoil = 1328667629;
		NetworkBehaviour.RegisterRpcDelegate(typeof(playerOneFire), kRpcRpc_Recoil, InvokeRpcRpc_Recoil);
		NetworkCRC.RegisterBehaviour("playerOneFire", 0);
	}
}
