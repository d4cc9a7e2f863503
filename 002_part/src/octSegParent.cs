/*
 * Drives a spawn ring whose alphaAmount climbs while canAdd is set; child segments read it to grow
 * in. For a player spawn, passing 30 shows the inner circle and plays the ready sound once. Past
 * 32, a stick push or Shoot press replaces the ring with a new player ship, locally or over the
 * network. The octSegSpinShip child supplies both the stick magnitude and the spawn rotation.
 */
using UnityEngine;

public class octSegParent : MonoBehaviour
{
    public object initialPlayerSpawnRotation;
    /// <summary>
    /// Fill level shared with the segment children; playedSound is cleared again once it drops
    /// below 0.5.
    /// </summary>
    public float alphaAmount;
    public bool canAdd;
    public float addSpeed = 8;
    private AudioClip blingSound;
    public bool playedSound;
    public bool forAsteroids;
    public bool forPlayerSpawn;
    public Transform playerOneObj;
    private object playerMade;
    private object playerMadeScript;
    public Vector3 playerPos;
    public Quaternion playerRot;
    public int whichPlayer = 1;
    public bool sideLeft = true;
    public Transform octSegSpinShipChild;
    public Transform xObj;
    public octSegSpinShip octSegSpinShipChildScript;

    public colorScript innerCircleColorScript;

    private AudioClip playerReady;

    public virtual void Start()
    {
        // In challenge mode, when arcadeSlotTwo is -1, left-side player rings for any player other
        // than arcadeSlotOne are destroyed at once and skip setup.
        if (Globals.ChallengeMode && forPlayerSpawn && sideLeft && arenaSelectMenu.arcadeSlotTwo == -1 && whichPlayer != arenaSelectMenu.arcadeSlotOne)
            DestroyObject(this.gameObject);
        else
        {
            playerReady = (AudioClip) SfxManager.Instance().playerReady;
            blingSound = (AudioClip) SfxManager.Instance().blingSound;
            if (forPlayerSpawn)
                addSpeed = (32 / SetVariables.PlayerWait);
            if (forPlayerSpawn && Globals.FirstSpawn == true)
                alphaAmount = 34;

        }
    }

    public virtual void Update()
    {
        if (canAdd)
            alphaAmount += addSpeed * Time.deltaTime;

        if (forAsteroids == false)
        {
            // This runs before the spawn block below. A jump past 31.5 within one frame, as with
            // the first-spawn value of 34, marks the sound as played before the ready sound below
            // can play.
            if (alphaAmount > 31.5f)
            {
                if (playedSound == false)
                    playedSound = true;
            }
        }
        if (alphaAmount < 0.5f)
            playedSound = false;
        if (forPlayerSpawn)
        {
            if (Globals.RestartKillStuff == true)
                DestroyObject(this.gameObject);
            else
            {
                if (alphaAmount > 30)
                {
                    innerCircleColorScript.myAlphaOverride = 1;
                    if (playedSound == false)
                    {
                        playedSound = true;
                        AudioSource.PlayClipAtPoint(playerReady, new Vector3(0, 0, 0), SfxManager.GetSoundVolume());
                    }
                }
                // Spawning needs the ring past 32 and either a stick push above 0.2 (bots report
                // 1) or Shoot. It also needs no title screen, game end or ship select.
                if (alphaAmount > 32)
                    if (octSegSpinShipChildScript.myMagnitude > 0.2f || InputWrapper.GetButtonDown("Shoot", whichPlayer))
                        if (Globals.TitleScreen == false)
                            if (Globals.GameEnd == false)
                                if (Globals.ShipSelect == false)
                                {
                                    playerPos = transform.position;

                                    if (Globals.FirstSpawn == true)
                                        Globals.FirstSpawn = false;
                                    if (Globals.NetworkVallarioTest)
                                        SpawnPlayerNetwork();
                                    else
                                        SpawnPlayer();
                                }
            }
        }
    }

    private void SpawnPlayer()
    {
        Transform playerMade = null;
        // The ship appears 20 units along the ring's down axis, facing the same way as the
        // spinning ship child.
        playerMade = (Transform)Instantiate(playerOneObj, playerPos + (transform.up * -20), octSegSpinShipChild.rotation);
        playerOneMove playerMadeScript = (playerOneMove)playerMade.GetComponent(typeof(playerOneMove));

        playerMadeScript.whichPlayer = whichPlayer;
        playerMadeScript.sideLeft = sideLeft;
        // Tags follow player numbers 1 to 6; any other number leaves the prefab's own tag.
        switch (whichPlayer)
        {
            case 1:
                playerMade.tag = "playerOne";
                break;
            case 2:
                playerMade.tag = "playerTwo";
                break;
            case 3:
                playerMade.tag = "playerThree";
                break;
            case 4:
                playerMade.tag = "playerFour";
                break;
            case 5:
                playerMade.tag = "playerFive";
                break;
            case 6:
                playerMade.tag = "playerSix";
                break;
        }
        playerMadeScript.blinking = true;

        // check if the initials marker is on and show it.
        InitialsMarkerGenerator initMarkGeneratorScript = (InitialsMarkerGenerator) GetComponent(typeof(InitialsMarkerGenerator));

        // The marker state is read from this ring's InitialsMarkerGenerator and carried over to
        // the new ship.
        if (initMarkGeneratorScript.IsShowingMarker())
        {
            playerMadeScript.ShowInitialsMarkerOnSpawn();
        }

        // The ring removes itself, so each ring spawns at most one ship.
        Destroy(this.gameObject);
    }

    void SpawnPlayerNetwork()
    {
        Transform playerMade = null;
        // Only the machine whose network ID plus 1 matches this ring's player creates the ship; on
        // the others the ring is just destroyed.
        if (Globals.NetworkVallarioTest && Globals.NetworkVallarioID + 1 == whichPlayer)
        {
            // Network.Instantiate with group 0 creates the ship for connected peers, not only
            // locally.
            playerMade = (Transform) Network.Instantiate(playerOneObj, playerPos + (transform.up * -20), octSegSpinShipChild.rotation, 0);
            playerOneMove playerMadeScript = (playerOneMove)playerMade.GetComponent(typeof(playerOneMove));

            playerMadeScript.whichPlayer = whichPlayer;
            playerMadeScript.sideLeft = sideLeft;
            switch (whichPlayer)
            {
                case 1:
                    playerMade.tag = "playerOne";
                    break;
                case 2:
                    playerMade.tag = "playerTwo";
                    break;
                case 3:
                    playerMade.tag = "playerThree";
                    break;
                case 4:
                    playerMade.tag = "playerFour";
                    break;
                case 5:
                    playerMade.tag = "playerFive";
                    break;
                case 6:
                    playerMade.tag = "playerSix";
                    break;
            }
            playerMadeScript.blinking = true;
        
            // check if the initials marker is on and show it.
            InitialsMarkerGenerator initMarkGeneratorScript = (InitialsMarkerGenerator) GetComponent(typeof(InitialsMarkerGenerator));

            if (initMarkGeneratorScript.IsShowingMarker())
            {
                playerMadeScript.ShowInitialsMarkerOnSpawn();
            }

            Destroy(this.gameObject);
        }
        Destroy(this.gameObject);
    }
}
