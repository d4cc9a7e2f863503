#pragma warning disable 109
using System;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class hitByChargedBullet2 : NetworkBehaviour
{
    /// <summary>
    /// Prefab that MakeSlam2 instantiates once per slam; each copy's slamFollow is pointed at this
    /// transform and linked to the previous copy.
    /// </summary>
    public Transform slamFollowObj;
    public Transform slamsHolderPref;
    private Transform slamsHolderHolder;
    public Transform slamCircleWhite;
    /// <summary>
    /// Scale captured in Awake; OnEnable restores it, and Update grows the circle back toward it
    /// while a slam chain exists.
    /// </summary>
    private Vector3 slamCircleFirstScale;
    /// <summary>
    /// Debounce flags for slow bullet2 and bullet3 pushes. While a flag is set, another push of
    /// that tag is ignored; Update clears each flag once its countdown passes 0.075 seconds.
    /// </summary>
    public bool hit = false;
    public bool hit2 = false;
    public float hit2CountDown = 0.0f;
    public float hitCountDown = 0.0f;
    /// <summary>
    /// Set at the end of the fast-or-slam bullet branch in OnCollisionEnter and consumed by the
    /// next Update, which plays the spike effect once.
    /// </summary>
    public bool hitByBigBullet;
    public float hitByBigBulletCount = 0.0f;
    public Collision lastCollider;
    public Vector3 forceVecOverall;
    public Vector3 saveVelocity;
    public Vector3 saveAngularVelocity;
    public Vector3 saveVelocityCollision;
    public Vector3 saveAngularVelocityCollision;
    public Transform asteroidTrailPrefab;
    public Transform bulletStickObj;
    public Transform brightGraphic;
    private bool madeBulletStick = false;
    private AudioClip spiked;
    private AudioClip bulletSound1;
    private AudioClip bulletSound2;
    private AudioClip bulletSound3;
    /// <summary>
    /// Synced speed. Write it through NetworkmySpeed so the dirty bit is set and OnSerialize sends
    /// the new value; clients receive it in OnDeserialize.
    /// </summary>
    [SyncVar]
    public float mySpeed;
    /// <summary>
    /// Speed as of the end of the last Update. Ball-to-ball collisions compare this value between
    /// the two balls.
    /// </summary>
    public float prevMySpeed;
    /// <summary>
    /// Speed threshold between a push and a slam. Awake overwrites it with
    /// SetVariables.KickSpeedLow cast to int, which drops the fraction (25.9 becomes 25), so 25
    /// holds only until Awake runs.
    /// </summary>
    public int smackSpeed = 25;
    public Vector3 myVelocity;
    public bulletImageMaker makeImageScript;
    /// <summary>
    /// Previous value of lastBulletHit, shifted in by NewLastBulletHit. lastBulletHit itself is
    /// compared with the incoming bullet to decide whether consecutive hits grow.
    /// </summary>
    private bulletCollisions lastBulletHit;
    private bulletCollisions lastLastBulletHit;
    private asteroidHitSpikeBlackHole goalHit;
    /// <summary>
    /// Both the velocity cap in FixedUpdate and the exact speed SlamInDirection gives the ball.
    /// </summary>
    private float maxSpeed = 65;
    private bool madeSlamFollow;
    private float madeSlamFollowCount;
    /// <summary>
    /// Holds at most eight live slam objects. MakeSlam2 fills the first empty slot; filling the
    /// last slot destroys the oldest object and shifts the rest down.
    /// </summary>
    private Transform[] slamObjs = new Transform[8];
    private bool moveArray = false;
    public Transform currentSlamObj;
    /// <summary>
    /// Position recorded in the previous LateUpdate. MakeSlam2 spawns the new slam object there
    /// rather than at the ball's position after the collision.
    /// </summary>
    private Vector3 lastPosNoSlam;
    private bool killSlamObjs = false;
    private bool killSlamObjs2 = false;
    private float killSlamsCount = 0.0f;
    /// <summary>
    /// Team flags copied from the last colorScript passed to SetCollisionColors. MakeSlam2 paints
    /// the new trail parts from them.
    /// </summary>
    private bool collisionPlayerOne = false;
    private bool collisionPlayerTwo = false;
    private bool collisionPlayerThree = false;
    private bool collisionPlayerFour = false;
    /// <summary>
    /// Height offset for each new slam object. It returns to -2 when a chain starts and rises 0.2
    /// per further slam, so the second and third sit at -1.8 and -1.6. It drops 0.1 whenever the
    /// ring shifts.
    /// </summary>
    private Vector3 heightChange = new Vector3(0, -2, 0);
    private Rigidbody myRigidbody;
    [HideInInspector]
    public new bool IsOnServer = false;
    /// <summary>
    /// Wire ids for each Command and Rpc. Both the Call* writers and the registration in the static
    /// constructor use them, so every peer must share the same values.
    /// </summary>
    private static int kRpcRpc_MakeImage = -1449791346;
    private static int kCmdCmd_makeBulletStick = -1481129493;
    private static int kRpcRpc_makeBulletStick = -1851819583;
    private static int kRpcRpc_MakeBulletExplode = -1257289294;
    private static int kRpcRpc_PlayBulletSound = 1628220698;
    private static int kRpcRpc_MakeSlam2 = -1440585792;
    private static int kRpcRpc_SetCollisionColors = 117569311;

    /// <summary>
    /// Caches isServer for MakeSlam2 to pass on to the slam objects it spawns.
    /// </summary>
    public virtual void Start()
    {
        if (isServer)
            IsOnServer = true;
    }

    /// <summary>
    /// Caches components and audio clips. slamCircleWhite must be assigned, and an
    /// asteroidHitSpikeBlackHole must sit on the same GameObject, because OnCollisionEnter uses
    /// goalHit without a null check.
    /// </summary>
    public virtual void Awake()
    {
        slamCircleFirstScale = slamCircleWhite.transform.localScale;
        goalHit = (asteroidHitSpikeBlackHole) gameObject.GetComponent(typeof(asteroidHitSpikeBlackHole));
        spiked = SfxManager.Instance().spiked;
        bulletSound1 = SfxManager.Instance().bulletSound1;
        bulletSound2 = SfxManager.Instance().bulletSound2;
        bulletSound3 = SfxManager.Instance().bulletSound3;
        smackSpeed = (int) SetVariables.KickSpeedLow;
        myRigidbody = this.GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Resets per-life state each time the ball is enabled, so an old slam chain, hit history or
    /// speed does not carry over.
    /// </summary>
    public virtual void OnEnable()
    {
        slamCircleWhite.transform.localScale = slamCircleFirstScale;
        // Takes the starting team colours from the child named "color"; that child must exist for
        // the Find call to return a transform.
        SetCollisionColors((colorScript) transform.Find("color").GetComponent(typeof(colorScript)));
        // Goes through the property so the zero is marked dirty and also reaches clients.
        NetworkmySpeed = 0;
        prevMySpeed = 0;
        myVelocity = Vector3.zero;
        lastBulletHit = (bulletCollisions) null;
        lastLastBulletHit = (bulletCollisions) null;
        madeSlamFollow = false;
        madeSlamFollowCount = 0;
        moveArray = false;
        currentSlamObj = (Transform) null;
        lastPosNoSlam = Vector3.zero;
        killSlamObjs = false;
        killSlamObjs2 = false;
        killSlamsCount = 0;
    }

    /// <summary>
    /// The server enables the afterimage itself in Update, so only clients act on this call.
    /// </summary>
    [ClientRpc]
    public virtual void Rpc_MakeImage()
    {
        if (!isServer)
            ((Behaviour) makeImageScript).enabled = true;
    }

    /// <summary>
    /// Above smackSpeed the ball shows the afterimage and a fully opaque bright overlay; at or
    /// below it the afterimage is turned off. Then come the debounce timers, the one-shot spike
    /// effect and the slam circle scale.
    /// </summary>
    public virtual void Update()
    {
        bool flag1 = true;
        hitByChargedBullet2 hitByChargedBullet =  this;
        if (mySpeed <= (double) smackSpeed)
        {
            ((Behaviour) makeImageScript).enabled = false;
        }
        else
        {
            ((colorScript) ((Component) brightGraphic).GetComponent(typeof (colorScript))).myAlphaOverride = 1;
            ((Behaviour) makeImageScript).enabled = true;
            // A networked server sends this Rpc on every frame the ball stays fast, not only on
            // the frame it crosses the threshold.
            if (Globals.UnetMultiplayer && isServer)
                hitByChargedBullet.CallRpc_MakeImage();
        }

        // flag1 is always true, so these checks test the flag itself. At 60 fps each frame adds
        // about 0.0167, so the flag clears on the fifth frame (0.083 > 0.075).
        if (hit == flag1)
        {
            hitCountDown += 1 * Time.deltaTime;
            if (hitCountDown > (double) 0.0750f)
            {
                hitCountDown = 0;
                hit =  false;
            }
        }

        if (hit2 == flag1)
        {
            hit2CountDown += 1 * Time.deltaTime;
            if (hit2CountDown > (double) 0.0750f)
            {
                hit2CountDown =  0;
                hit2 = false;
            }
        }

        if (madeSlamFollow)
        {
            madeSlamFollowCount += 1 * Time.deltaTime;
            if (madeSlamFollowCount > (double) 0.0100f)
            {
                madeSlamFollowCount =  0;
                madeSlamFollow =  false;
            }
        }

        // Plays the spike sound and spawns bulletStickObj here. In networked play madeBulletStick
        // is set before the Command so that the Rpc echoed back to this peer skips a second spawn.
        if (hitByBigBullet == flag1)
        {
            mySmoothLook.rattle = 4;
            hitByBigBulletCount = 0;
            hitByBigBullet = false;
            AudioSource.PlayClipAtPoint(spiked,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
            Object.Instantiate(bulletStickObj,  transform.position, Quaternion.identity);
            if (Globals.UnetMultiplayer)
            {
                madeBulletStick =  true;
                hitByChargedBullet.CallCmd_makeBulletStick();
            }
        }

        // With a chain the circle grows toward its original scale at rate 9; without one it
        // shrinks toward 0.1 at rate 3.
        if (currentSlamObj != null)
            slamCircleWhite.transform.localScale = Vector3.Lerp(slamCircleWhite.transform.localScale, slamCircleFirstScale,  9 * Time.deltaTime);
        if (currentSlamObj == null)
            slamCircleWhite.transform.localScale = Vector3.Lerp(slamCircleWhite.transform.localScale,  new Vector3(0.1F, 0.1F,  0.1F),  3 * Time.deltaTime);
        // Stored last, so collisions in the next physics step see this frame's speed.
        prevMySpeed = mySpeed;
    }

    /// <summary>
    /// Runs on the server and rebroadcasts the stick effect to every client.
    /// </summary>
    [Command]
    public virtual void Cmd_makeBulletStick()
    {
        hitByChargedBullet2 hitByChargedBullet =  this;
        hitByChargedBullet.CallRpc_makeBulletStick();
    }

    /// <summary>
    /// The peer that already spawned the stick has madeBulletStick set, so it only clears the flag;
    /// every other client spawns the stick and plays the sound.
    /// </summary>
    [ClientRpc]
    public virtual void Rpc_makeBulletStick()
    {
        if (!madeBulletStick)
        {
            Object.Instantiate(bulletStickObj,  transform.position, Quaternion.identity);
            AudioSource.PlayClipAtPoint(spiked,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
        }
        else
        {
            madeBulletStick =  false;
        }
    }

    /// <summary>
    /// Speed is measured locally offline and only by the server in networked play; clients keep the
    /// synced value. The cap uses mySpeed on every peer: a magnitude of 80 is rescaled to 65 in the
    /// same direction.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (!Globals.UnetMultiplayer)
        {
            NetworkmySpeed = myRigidbody.velocity.magnitude;
            myVelocity = myRigidbody.velocity;
        }

        if (Globals.UnetMultiplayer && isServer)
        {
            NetworkmySpeed = myRigidbody.velocity.magnitude;
            myVelocity = myRigidbody.velocity;
        }

        if (mySpeed > (double) maxSpeed)
            myRigidbody.velocity =  myRigidbody.velocity.normalized * maxSpeed;
    }

    public virtual void LateUpdate()
    {
        lastPosNoSlam = transform.position;
    }

    [ClientRpc]
    public virtual void Rpc_MakeBulletExplode(Vector3 contact)
    {
        MakeBulletExplode(contact);
    }

    /// <summary>
    /// Shows a pooled explosion at the given point; if the pool returns null, nothing is shown.
    /// Callers add 2 on y to the contact point.
    /// </summary>
    public virtual void MakeBulletExplode(Vector3 contact)
    {
        GameObject bulletExplode = ObjectPool.current.GetPoolObj("BulletExplode");
        if (bulletExplode != null)
        {
            bulletExplode.transform.position = contact;
            bulletExplode.transform.rotation = Quaternion.identity;
            bulletExplode.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Sound ids 1 to 3 select a clip; any other id plays nothing.
    /// </summary>
    [ClientRpc]
    public virtual void Rpc_PlayBulletSound(int whichSound)
    {
        if (whichSound == 1)
            AudioSource.PlayClipAtPoint(bulletSound1,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
        if (whichSound == 2)
            AudioSource.PlayClipAtPoint(bulletSound2,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
        if (whichSound == 3)
            AudioSource.PlayClipAtPoint(bulletSound3,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
    }
    /// <summary>
    /// Runs four independent checks, so one collision can trigger several of them. A slow bullet2
    /// hit during a slam chain, for example, runs both the push branch and the slam branch.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        hitByChargedBullet2 hitByChargedBullet =  this;
        bulletCollisions bulletCollisions = (bulletCollisions) null;
        // Push force points from the bullet toward the ball and is not normalized, so distance
        // scales it: a bullet at (0,0,0) and the ball at (3,0,4) give (3,0,4)*250*Bullet2Power.
        // The collider must carry a rigidbody.
        if (collision.gameObject.tag == "bullet2" && !hit && mySpeed <= (double) smackSpeed)
        {
            Vector3 force = -(collision.rigidbody.transform.position - transform.position);
            myRigidbody.AddForce(force * 250 * SetVariables.Bullet2Power);
            mySmoothLook.rattle = 0.5f;
            hit = true;
            if (!Globals.UnetMultiplayer)
                AudioSource.PlayClipAtPoint(bulletSound1,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
            else if (isServer)
            {
                AudioSource.PlayClipAtPoint(bulletSound1,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
                hitByChargedBullet.CallRpc_PlayBulletSound( 1);
            }

            // bullet2 objects must carry bulletCollisions. A push starts fresh scoring:
            // consecutive hits 0, strength 1, rallies reset.
            bulletCollisions =  (bulletCollisions) collision.gameObject.GetComponent(typeof(bulletCollisions));
            goalHit.SetBulletHitOrigin( bulletCollisions.GetBulletOrigin());
            goalHit.SetLastHitBy( bulletCollisions.firedByPlayer);
            goalHit.SetHitPoint( transform.position);
            goalHit.consecutiveHits = 0;
            goalHit.firstHitZone = fieldZone.PositionToZone(transform.position);
            goalHit.bulletStrength = 1;
            ResetRallies();
            bulletCollisions.killDelayTime = 0;
            bulletCollisions.killDelay =  true;
            NewLastBulletHit(bulletCollisions);
        }

        // Same push as bullet2 with a 500 multiplier and strength 2, plus an explosion; it is
        // debounced by hit2.
        if (collision.gameObject.tag == "bullet3" && !hit2 && mySpeed <= (double) smackSpeed)
        {
            Vector3 force = -(collision.rigidbody.transform.position - transform.position);
            myRigidbody.AddForce(force * 500 * SetVariables.Bullet3Power);
            mySmoothLook.rattle = 1;
            hit2 = true;
            if (!Globals.UnetMultiplayer)
                AudioSource.PlayClipAtPoint(bulletSound2,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
            else if (isServer)
            {
                AudioSource.PlayClipAtPoint(bulletSound2,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
                hitByChargedBullet.CallRpc_PlayBulletSound( 2);
            }

            bulletCollisions =  (bulletCollisions) collision.gameObject.GetComponent(typeof(bulletCollisions));
            goalHit.SetBulletHitOrigin( bulletCollisions.GetBulletOrigin());
            goalHit.SetLastHitBy( bulletCollisions.firedByPlayer);
            goalHit.SetHitPoint( transform.position);
            goalHit.bulletStrength = 2;
            // Uses the first contact point of the collision for the explosion position.
            ContactPoint contact = collision.contacts[0];
            if (Globals.UnetMultiplayer && isServer)
                hitByChargedBullet.CallRpc_MakeBulletExplode(contact.point + new Vector3(0, 2,  0));
            else
                MakeBulletExplode(contact.point + new Vector3(0, 2,  0));
            ResetRallies();
            if (collision.gameObject.tag == "bullet3")
            {
                // The same bullet object hitting again adds one; a different bullet resets to 0
                // and records the zone. Three hits in a row from one new bullet give 0, 1, 2.
                if (lastBulletHit == bulletCollisions)
                {
                    goalHit.consecutiveHits =  goalHit.consecutiveHits + 1;
                }
                else
                {
                    goalHit.consecutiveHits = 0;
                    goalHit.firstHitZone = fieldZone.PositionToZone(transform.position);
                }
            }
            else
            {
                goalHit.consecutiveHits = 0;
                goalHit.firstHitZone = fieldZone.PositionToZone(transform.position);
            }

            NewLastBulletHit(bulletCollisions);
        }

        // Wall, asteroid and barrier contacts add a slam link only when the ball is fast or a
        // chain already exists.
        if (collision.gameObject.tag == "wall" || collision.gameObject.tag == "Asteroid" || collision.gameObject.tag == "barrier1")
            if (mySpeed > (double) smackSpeed || currentSlamObj != null)
                MakeSlam2();
        // Ball-on-ball: both balls must have been above smackSpeed last frame, and the other ball
        // must carry this component. Only the strictly faster ball plays the spike; each ball's
        // own handler sends it away from the other at maxSpeed.
        if (collision.gameObject.tag == "Asteroid" && prevMySpeed > (double) smackSpeed )
            if (((hitByChargedBullet2) collision.gameObject.GetComponent(typeof(hitByChargedBullet2))).prevMySpeed > (double) smackSpeed)
            {
                if (prevMySpeed > (double) ((hitByChargedBullet2) collision.gameObject.GetComponent(typeof(hitByChargedBullet2))).prevMySpeed)
                {
                    mySmoothLook.rattle = 4;
                    AudioSource.PlayClipAtPoint(spiked,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
                    Object.Instantiate(bulletStickObj,  transform.position, Quaternion.identity);
                    if (Globals.UnetMultiplayer)
                        hitByChargedBullet.CallCmd_makeBulletStick();
                }

                Vector3 direction = -(collision.rigidbody.transform.position - transform.position);
                hitByChargedBullet.SlamInDirection(direction);
            }

        // && binds tighter than ||, so bullet5 always enters; bullet2 and bullet3 enter only when
        // the ball is fast or a chain exists.
        if (collision.gameObject.tag == "bullet5" || (collision.gameObject.tag == "bullet2" || collision.gameObject.tag == "bullet3") && (mySpeed > (double) smackSpeed || currentSlamObj != null))
        {
            // Keeps the previous last hitter before SetLastHitBy overwrites it, for the reversal
            // stat further down.
            var fbplayer = -1;
            bulletCollisions =  (bulletCollisions) collision.gameObject.GetComponent(typeof(bulletCollisions));
            goalHit.SetBulletHitOrigin( bulletCollisions.GetBulletOrigin());
            fbplayer = goalHit.lastHitByPlayer;
            goalHit.SetLastHitBy(bulletCollisions.firedByPlayer);
            goalHit.SetHitPoint(transform.position);
            goalHit.firstHitZone = fieldZone.PositionToZone(transform.position);
            // Takes team colours from the bullet's child colorScript; on a networked server they
            // are also broadcast.
            SetCollisionColors((colorScript) collision.gameObject.GetComponentInChildren(typeof(colorScript)));
            // Inside this branch bullet2 and bullet3 always pass this test, so BallSlammed is
            // reached only by a slow bullet5 hit with no chain.
            if (mySpeed > (double) smackSpeed || currentSlamObj != null)
            {
                if (!Globals.NetworkVallarioTest && !Globals.TutorialMode)
                    gameStatTracker.Instance.BallReversed(bulletCollisions.firedByPlayer);
                if (Globals.NetworkVallarioTest)
                    print("not doing tracker");
            }
            else
            {
                if (!Globals.NetworkVallarioTest && !Globals.TutorialMode)
                    gameStatTracker.Instance.BallSlammed(bulletCollisions.firedByPlayer);
                if (Globals.NetworkVallarioTest)
                    print("not doing tracker");
            }

            MakeSlam2();
            // A rally is counted only when the ball is fast and this bullet has not hit it before;
            // the rally sound starts from the second rally.
            if (mySpeed > (double) smackSpeed)
            {
                if (!bulletCollisions.BallWasAlreadyHit(gameObject))
                {
                    CountRally();
                    if (goalHit.rallyCount > 1)
                        SfxManager.PlayRandomRally();
                }
            }
            else
            {
                ResetRallies();
            }

            // Same consecutive-hit rule as the bullet3 push, without recording the zone.
            if (collision.gameObject.tag == "bullet3")
                if (lastBulletHit == bulletCollisions)
                    goalHit.consecutiveHits =  goalHit.consecutiveHits + 1;
                else
                    goalHit.consecutiveHits = 0;
            else
                goalHit.consecutiveHits = 0;
            NewLastBulletHit(bulletCollisions);
            myRigidbody.velocity = Vector3.zero;
            // A bullet5 hit sets the dunk message, strength 3 and an explosion.
            if (collision.gameObject.tag == "bullet5")
            {
                displayScoreMessage.DisplayTouchdown =  false;
                displayScoreMessage.DisplayDunk =  true;
                displayScoreMessage.DisplayVideoball =  false;
                displayScoreMessage.UpdateMe =  true;
                goalHit.bulletStrength = 3;
                ContactPoint contact = collision.contacts[0];
                if (Globals.UnetMultiplayer && isServer)
                    hitByChargedBullet.CallRpc_MakeBulletExplode(contact.point + new Vector3(0, 2,  0));
                else
                    MakeBulletExplode(contact.point + new Vector3(0, 2,  0));
            }

            if (collision.gameObject.tag == "bullet2" || collision.gameObject.tag == "bullet5")
            {
                bulletCollisions.killDelay =  true;
                bulletCollisions.killDelayTime =  0;
            }

            if (collision.gameObject.tag == "bullet3" && (mySpeed > (double) smackSpeed || currentSlamObj != null))
            {
                bulletCollisions.killDelay =  true;
                bulletCollisions.killDelayTime =  0;
            }

            // Aims at the ball from a point 7 units behind the bullet, which bends the direction
            // along the bullet's facing. A bullet at the origin facing +z with the ball at (1,0,0)
            // gives (1,0,7), then maxSpeed.
            Vector3 newVelocity = -(collision.rigidbody.transform.position - collision.rigidbody.transform.forward * (float) 7 - transform.position);
            hitByChargedBullet.SlamInDirection(newVelocity);
            bulletCollisions.ballSmacked =  true;
            if (!Globals.UnetMultiplayer)
                AudioSource.PlayClipAtPoint(bulletSound3,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
            else if (isServer)
            {
                AudioSource.PlayClipAtPoint(bulletSound3,  new Vector3(0, 0,  0),  SfxManager.GetSoundVolume());
                hitByChargedBullet.CallRpc_PlayBulletSound( 3);
            }

            // Counts a reversal only when an earlier hitter is known (0 or more) and differs from
            // the new one.
            if (fbplayer != bulletCollisions.firedByPlayer && fbplayer >= 0)
            {
                if (!Globals.NetworkVallarioTest)
                    gameStatTracker.Instance.ReversalAllowed(fbplayer, bulletCollisions.firedByPlayer);
                if (Globals.NetworkVallarioTest)
                    print("not doing tracker");
            }

            // The next Update plays the spike effect for this hit.
            hitByBigBullet = true;
        }
    }

    /// <summary>
    /// Sets the speed to exactly maxSpeed along the direction; a zero direction normalizes to zero
    /// and stops the ball.
    /// </summary>
    private void SlamInDirection(Vector3 direction)
    {
        myRigidbody.velocity = direction.normalized * maxSpeed;
    }

    /// <summary>
    /// Rally and consecutive counts live on goalHit, so they are shared with the scoring code
    /// there.
    /// </summary>
    public virtual void CountRally()
    {
        goalHit.rallyCount = goalHit.rallyCount + 1;
    }

    public virtual void ResetRallies()
    {
        goalHit.rallyCount = 0;
    }

    /// <summary>
    /// Shifts the hit history and registers this ball with the bullet, so a later BallWasAlreadyHit
    /// for the same pair returns true.
    /// </summary>
    public virtual void NewLastBulletHit(bulletCollisions newBullet)
    {
        lastLastBulletHit = lastBulletHit;
        lastBulletHit = newBullet;
        newBullet.AddBallHit(gameObject);
    }

    /// <summary>
    /// Clients adopt the server's speed before building the slam. Because isServer is false, their
    /// MakeSlam2 does not broadcast again.
    /// </summary>
    [ClientRpc]
    public virtual void Rpc_MakeSlam2(float speed)
    {
        if (!isServer)
        {
            NetworkmySpeed = speed;
            MakeSlam2();
        }
    }

    /// <summary>
    /// Spawns a slam object, links it to the previous one as prev/next, and turns trail updates off
    /// on both. The first link of a chain is flagged firstTrail. It then stores the object in the
    /// ring and colours it by team.
    /// </summary>
    public virtual void MakeSlam2()
    {
        hitByChargedBullet2 hitByChargedBullet =  this;
        if (Globals.UnetMultiplayer && isServer)
            hitByChargedBullet.CallRpc_MakeSlam2(mySpeed);
        // The 0.2 rise applies only to chained slams; a new chain overrides it with -2.
        heightChange.y =  heightChange.y + 0.2F;
        if (currentSlamObj == null)
            heightChange.y = -2;
        Transform slamFollowObjTemp = (Transform) Object.Instantiate(slamFollowObj,  lastPosNoSlam + heightChange, Quaternion.Euler(-90,  0,  0));
        slamFollow newSlamFollow = (slamFollow) ((Component) slamFollowObjTemp).GetComponent(typeof(slamFollow));
        newSlamFollow.objToFollow = transform;
        newSlamFollow.IsOnServer = IsOnServer;
        if (currentSlamObj != null)
        {
            slamFollow lastSlamFollow = (slamFollow) ((Component) currentSlamObj).GetComponent(typeof(slamFollow));
            newSlamFollow.updateTrail = false;
            lastSlamFollow.updateTrail = false;
            lastSlamFollow.updateUnderBall = false;
            newSlamFollow.prevSlamObj =  currentSlamObj;
            lastSlamFollow.nextSlamObj =  slamFollowObjTemp;
        }

        if (currentSlamObj == null)
            newSlamFollow.firstTrail = true;
        currentSlamObj = slamFollowObjTemp;
        int i;
        // Slots whose objects were destroyed compare equal to null in Unity and are reused. After
        // eight slams the eighth fills index 7, index 0 is destroyed, items 1..7 move to 0..6 and
        // drop 0.1 each, and index 7 is left empty.
        for (i = 0; i < slamObjs.Length; i++)
            if (slamObjs[i] == null)
            {
                slamObjs[i] = currentSlamObj;
                if (i == slamObjs.Length - 1)
                {
                    moveArray = true;
                    Object.Destroy(slamObjs[0].gameObject);
                }

                break;
            }

        if (moveArray)
        {
            Transform[] newSlamObjs = new Transform[slamObjs.Length];
            for (i = 0; i < slamObjs.Length; i++)
                if (i < slamObjs.Length - 1)
                {
                    newSlamObjs[i] = slamObjs[i + 1];
                    Vector3 temp = newSlamObjs[i].transform.position;
                    temp.y = newSlamObjs[i].transform.position.y - 0.1f;
                    newSlamObjs[i].transform.position = temp;
                }

            slamObjs = newSlamObjs;
            heightChange.y = heightChange.y - 0.1f;
        }

        moveArray = false;
        // Team 1 or 3 maps to P1OverFloor and team 2 or 4 to P2OverFloor; no team turns on Walls.
        // The children trailBall, cubeFollow and underBall must exist.
        if (currentSlamObj != null)
        {
            colorScript ballColor = (colorScript) ((Component) ((Component) slamFollowObjTemp).transform.Find("trailBall")).GetComponent(typeof(colorScript));
            colorScript cubeColor = (colorScript) ((Component) ((Component) slamFollowObjTemp).transform.Find("cubeFollow")).GetComponent(typeof(colorScript));
            colorScript underballColor = (colorScript) ((Component) ((Component) slamFollowObjTemp).transform.Find("underBall")).GetComponent(typeof(colorScript));
            ballColor.Walls = false;
            ballColor.PlayerOne = collisionPlayerOne;
            ballColor.PlayerTwo = collisionPlayerTwo;
            ballColor.PlayerThree = collisionPlayerThree;
            ballColor.PlayerFour = collisionPlayerFour;
            if (collisionPlayerOne || collisionPlayerThree)
            {
                ballColor.PlayerOne = false;
                ballColor.PlayerThree = false;
                ballColor.P1OverFloor = true;
            }

            if (collisionPlayerTwo || collisionPlayerFour)
            {
                ballColor.PlayerTwo = false;
                ballColor.PlayerFour = false;
                ballColor.P2OverFloor = true;
            }

            cubeColor.Walls = false;
            cubeColor.PlayerOne = collisionPlayerOne;
            cubeColor.PlayerTwo = collisionPlayerTwo;
            cubeColor.PlayerThree = collisionPlayerThree;
            cubeColor.PlayerFour = collisionPlayerFour;
            if (collisionPlayerOne || collisionPlayerThree)
            {
                cubeColor.PlayerOne = false;
                cubeColor.PlayerThree = false;
                cubeColor.P1OverFloor = true;
            }

            if (collisionPlayerTwo || collisionPlayerFour)
            {
                cubeColor.PlayerTwo = false;
                cubeColor.PlayerFour = false;
                cubeColor.P2OverFloor = true;
            }

            underballColor.Walls = false;
            underballColor.PlayerOne = collisionPlayerOne;
            underballColor.PlayerTwo = collisionPlayerTwo;
            underballColor.PlayerThree = collisionPlayerThree;
            underballColor.PlayerFour = collisionPlayerFour;
            if (collisionPlayerOne || collisionPlayerThree)
            {
                underballColor.PlayerOne = false;
                underballColor.PlayerThree = false;
                underballColor.P1OverFloor = true;
            }

            if (collisionPlayerTwo || collisionPlayerFour)
            {
                underballColor.PlayerTwo = false;
                underballColor.PlayerFour = false;
                underballColor.P2OverFloor = true;
            }

            if (!collisionPlayerOne && !collisionPlayerTwo && !collisionPlayerThree && !collisionPlayerFour)
            {
                ballColor.Walls = true;
                cubeColor.Walls = true;
                underballColor.Walls = true;
            }
        }
    }

    /// <summary>
    /// The server already set these flags in SetCollisionColors, so only clients apply them.
    /// </summary>
    [ClientRpc]
    public virtual void Rpc_SetCollisionColors(bool p1, bool p2, bool p3, bool p4)
    {
        if (!isServer)
        {
            collisionPlayerOne = p1;
            collisionPlayerTwo = p2;
            collisionPlayerThree = p3;
            collisionPlayerFour = p4;
        }
    }

    /// <summary>
    /// A null colorScript leaves the flags unchanged. Otherwise the flags are copied and, on a
    /// networked server, sent to clients.
    /// </summary>
    public virtual void SetCollisionColors(colorScript colors)
    {
        hitByChargedBullet2 hitByChargedBullet =  this;
        if (colors == null)
            return;
        collisionPlayerOne = colors.PlayerOne;
        collisionPlayerTwo = colors.PlayerTwo;
        collisionPlayerThree = colors.PlayerThree;
        collisionPlayerFour = colors.PlayerFour;
        if (Globals.UnetMultiplayer && isServer)
            hitByChargedBullet.CallRpc_SetCollisionColors(colors.PlayerOne, colors.PlayerTwo, colors.PlayerThree, colors.PlayerFour);
    }
    private void UNetVersion()
    {
    }

    /// <summary>
    /// The setter goes through SetSyncVar with bit 1, which marks mySpeed dirty for the next
    /// OnSerialize.
    /// </summary>
    public float NetworkmySpeed
    {
        get
        {
            return mySpeed;
        }
        set { SetSyncVar<float>(value, ref mySpeed, 1u); }
    }

    /// <summary>
    /// Receive-side dispatchers: each checks it runs on the expected side, then reads arguments in
    /// the order its Call* counterpart wrote them.
    /// </summary>
    protected static void InvokeCmdCmd_makeBulletStick(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("Command Cmd_makeBulletStick called on client.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Cmd_makeBulletStick();
        }
    }

    protected static void InvokeRpcRpc_MakeImage(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC Rpc_MakeImage called on server.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Rpc_MakeImage();
        }
    }

    protected static void InvokeRpcRpc_makeBulletStick(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC Rpc_makeBulletStick called on server.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Rpc_makeBulletStick();
        }
    }

    protected static void InvokeRpcRpc_MakeBulletExplode(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC Rpc_MakeBulletExplode called on server.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Rpc_MakeBulletExplode(reader.ReadVector3());
        }
    }

    /// <summary>
    /// The sound id travels as a packed unsigned value and is cast back to int.
    /// </summary>
    protected static void InvokeRpcRpc_PlayBulletSound(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC Rpc_PlayBulletSound called on server.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Rpc_PlayBulletSound((int) reader.ReadPackedUInt32());
        }
    }

    protected static void InvokeRpcRpc_MakeSlam2(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC Rpc_MakeSlam2 called on server.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Rpc_MakeSlam2(reader.ReadSingle());
        }
    }

    protected static void InvokeRpcRpc_SetCollisionColors(NetworkBehaviour obj, NetworkReader reader)
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("RPC Rpc_SetCollisionColors called on server.");
        }
        else
        {
            ((hitByChargedBullet2) obj).Rpc_SetCollisionColors(reader.ReadBoolean(), reader.ReadBoolean(), reader.ReadBoolean(), reader.ReadBoolean());
        }
    }

    /// <summary>
    /// Message layout: short 0, short 2 (Rpc), packed id, netId, then arguments. The order must
    /// match the Invoke* readers.
    /// </summary>
    public void CallRpc_MakeImage()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function Rpc_MakeImage called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeImage);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            SendRPCInternal(networkWriter, 0, "Rpc_MakeImage");
        }
    }

    public void CallRpc_makeBulletStick()
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function Rpc_makeBulletStick called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)kRpcRpc_makeBulletStick);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            SendRPCInternal(networkWriter, 0, "Rpc_makeBulletStick");
        }
    }

    public void CallRpc_MakeBulletExplode(Vector3 contact)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function Rpc_MakeBulletExplode called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeBulletExplode);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(contact);
            SendRPCInternal(networkWriter, 0, "Rpc_MakeBulletExplode");
        }
    }

    public void CallRpc_PlayBulletSound(int whichSound)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function Rpc_PlayBulletSound called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)kRpcRpc_PlayBulletSound);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32((uint)whichSound);
            SendRPCInternal(networkWriter, 0, "Rpc_PlayBulletSound");
        }
    }

    public void CallRpc_MakeSlam2(float speed)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function Rpc_MakeSlam2 called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)kRpcRpc_MakeSlam2);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(speed);
            SendRPCInternal(networkWriter, 0, "Rpc_MakeSlam2");
        }
    }

    public void CallRpc_SetCollisionColors(bool p1, bool p2, bool p3, bool p4)
    {
        if (!NetworkServer.active)
        {
            Debug.LogError("RPC Function Rpc_SetCollisionColors called on client.");
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)2);
            networkWriter.WritePackedUInt32((uint)kRpcRpc_SetCollisionColors);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(p1);
            networkWriter.Write(p2);
            networkWriter.Write(p3);
            networkWriter.Write(p4);
            SendRPCInternal(networkWriter, 0, "Rpc_SetCollisionColors");
        }
    }

    /// <summary>
    /// On a host the Command runs directly. A pure client sends message type 5 to the server, and a
    /// server without an active client only logs an error.
    /// </summary>
    public void CallCmd_makeBulletStick()
    {
        if (!NetworkClient.active)
        {
            Debug.LogError("Command function Cmd_makeBulletStick called on server.");
        }
        else if (isServer)
        {
            Cmd_makeBulletStick();
        }
        else
        {
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write((short)5);
            networkWriter.WritePackedUInt32((uint)kCmdCmd_makeBulletStick);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            SendCommandInternal(networkWriter, 0, "Cmd_makeBulletStick");
        }
    }

    /// <summary>
    /// Maps each wire id to its Invoke* handler so incoming messages reach this type.
    /// </summary>
    static hitByChargedBullet2()
    {
        NetworkBehaviour.RegisterCommandDelegate(typeof(hitByChargedBullet2), kCmdCmd_makeBulletStick, new NetworkBehaviour.CmdDelegate(InvokeCmdCmd_makeBulletStick));
        NetworkBehaviour.RegisterRpcDelegate(typeof(hitByChargedBullet2), kRpcRpc_MakeImage, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeImage));
        NetworkBehaviour.RegisterRpcDelegate(typeof(hitByChargedBullet2), kRpcRpc_makeBulletStick, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_makeBulletStick));
        NetworkBehaviour.RegisterRpcDelegate(typeof(hitByChargedBullet2), kRpcRpc_MakeBulletExplode, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeBulletExplode));
        NetworkBehaviour.RegisterRpcDelegate(typeof(hitByChargedBullet2), kRpcRpc_PlayBulletSound, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_PlayBulletSound));
        NetworkBehaviour.RegisterRpcDelegate(typeof(hitByChargedBullet2), kRpcRpc_MakeSlam2, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_MakeSlam2));
        NetworkBehaviour.RegisterRpcDelegate(typeof(hitByChargedBullet2), kRpcRpc_SetCollisionColors, new NetworkBehaviour.CmdDelegate(InvokeRpcRpc_SetCollisionColors));
        NetworkCRC.RegisterBehaviour("hitByChargedBullet2", 0);
    }

    /// <summary>
    /// Initial state writes mySpeed alone. A delta writes the dirty mask, then mySpeed if bit 1 is
    /// set; with nothing dirty it writes just the mask and returns false.
    /// </summary>
    public override bool OnSerialize(NetworkWriter writer, bool forceAll)
    {
        if (forceAll)
        {
            writer.Write(mySpeed);
            return true;
        }

        bool flag = false;
        if ((syncVarDirtyBits & 1u) != 0u)
        {
            if (!flag)
            {
                writer.WritePackedUInt32(syncVarDirtyBits);
                flag = true;
            }

            writer.Write(mySpeed);
        }

        if (!flag)
        {
            writer.WritePackedUInt32(syncVarDirtyBits);
        }

        return flag;
    }

    /// <summary>
    /// Mirrors OnSerialize: the initial state reads one float, and a delta reads the mask and then
    /// mySpeed only when bit 1 is set.
    /// </summary>
    public override void OnDeserialize(NetworkReader reader, bool initialState)
    {
        if (initialState)
        {
            mySpeed = reader.ReadSingle();
            return;
        }

        int num = (int)reader.ReadPackedUInt32();
        if ((num & 1) != 0)
        {
            mySpeed = reader.ReadSingle();
            return;
        }
    }
}
