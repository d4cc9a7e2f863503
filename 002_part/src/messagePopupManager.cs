/*
 * Routes game text to two kinds of popups: per-player sliders grouped under two team sliders, and
 * one upper-bar popup per side (0 is left, 1 is right). Initialize must run before QueueMessage or
 * FireMessage, because it builds the player-to-slider map for the current player count. Outside
 * ship select, the title screen and game end, Update calls CheckUpperMessageQueue every frame.
 * That call frees finished upper popups, spawns the next queued text for each side and drives a
 * mode cycle: Pregame waits for a live ball, Sequence announces match settings one per idle gap,
 * and Info rotates through career stats before returning to Sequence. Texts containing "%" are
 * split into a name part and a body when spawned.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class messagePopupManager : MonoBehaviour {
	[System.NonSerialized]
	public static messagePopupManager Instance;
	/// <summary>
	/// Count of stat topics for the Info mode; topic is drawn from 0 to 7 and wraps back to 0 at
	/// this value, matching cases 0 to 7 in SelectStatMessage.
	/// </summary>
	private int TOP_MESSAGE_TOPICS = 8;
	public float messageDuration;
	public float quickMessageDuration;
	public float slideSpeed;
	
	//conversation!
	public popupMessage[] twoPlayerSlides;
	public popupMessage[] fourPlayerSlides;
	public popupMessage[] sixPlayerSlides;
	public renderCaptain leftTeamPlayerGraphic;
	public renderCaptain rightTeamPlayerGraphic;
	public popupMessageTeam[] teamSliders;
	public Transform scalingTransform;
	
	//maps player numbers to sliders
	private popupMessage[] playerToSliderMap;
	
	//holds the conversation for the current game mode
	private popupMessage[] currentPlayerSlides;
	
	private float timeSinceLastMessage;
	
	/// <summary>
	/// Captured in Awake and used by Update as the baseline for scaling; for example, an original
	/// size of 10 and a current size of 12 scale scalingTransform to 1.2.
	/// </summary>
	public float originalCameraSize;
	
	//system for popping up texts for free
	public Queue <MessageForPopup>leftQueue;
	public Queue <MessageForPopup>rightQueue;

	/// <summary>
	/// The popup currently shown for each side, or null; a reference is dropped once its GameObject
	/// is inactive, which unblocks that side's queue.
	/// </summary>
	public touchDLeftPos leftUpper;
	public touchDLeftPos rightUpper;
	
	public bool leftTrivialMessage;
	public bool rightTrivialMessage;
	/// <summary>
	/// Refreshed on every check in which a queue still holds entries, so the idle limits below
	/// count from the moment both queues run dry.
	/// </summary>
	public float lastUpperMessageTime;
	
	public float upperIdleLimit = 5f; //how long is over-lower-dogs-popup allowed to idle before queuing a new one
	
	/// <summary>
	/// Number of sequence steps already taken; once it reaches sequenceLength (10), Sequence mode
	/// hands over to Info.
	/// </summary>
	public int sequenceIndex;
	/// <summary>
	/// Marks the moment Info mode began; Info returns to Sequence once sequenceResetTime seconds
	/// have passed since then.
	/// </summary>
	private float sequenceEndTime;
	private int sequenceLength = 10;
	public float sequenceResetTime = 30;
	
	/// <summary>
	/// Selects the stat category for Info mode: 0 shows team records, and 1 to 7 show individual
	/// stats.
	/// </summary>
	public int topic;
	/// <summary>
	/// Counts passes on the current topic; each pass from 1 to half the player count shows the
	/// player in that slot on each team.
	/// </summary>
	public int sameTopicCount;
	public float infoTopicIdleLimit;
	
	public TopMessageMode topMessageMode = TopMessageMode.Pregame;
	
	public virtual void Awake() {
	    Instance = this;
		// Camera.main must exist when this component wakes, or this line throws.
		originalCameraSize = Camera.main.orthographicSize;
		leftQueue = new Queue <MessageForPopup>();
		rightQueue = new Queue <MessageForPopup>();
	}

	public virtual void Initialize () {
	    topMessageMode = TopMessageMode.Pregame;
	    sequenceIndex = 0;
	    
		int c = 0;
	    // Only player counts of 2, 4 and 6 choose a slide set; any other count leaves
	    // currentPlayerSlides as it was.
	    if (Globals.numberOfPlayers == 6) currentPlayerSlides = sixPlayerSlides;
	    else if (Globals.numberOfPlayers == 4) currentPlayerSlides = fourPlayerSlides;
	    else if (Globals.numberOfPlayers == 2) currentPlayerSlides = twoPlayerSlides;
	    	    
	    playerToSliderMap = new popupMessage[currentPlayerSlides.Length];
	    c = 0;
	    
	    int j = 0;
	    // Left players take slides upward from index 0 and right players take them upward from the
	    // halfway index. For 4 players with left flags [true, false, true, false], players 1 to 4
	    // map to slides 0, 2, 1 and 3.
	    int l = currentPlayerSlides.Length / 2;
	    // The yield lists are cleared first, so a repeated Initialize starts from empty lists
	    // instead of appending to the old ones.
	    teamSliders[0].ClearYields();
	    teamSliders[1].ClearYields();
	    // j must stay below half the array length and l below its end, so no more than half the
	    // players may sit on either side.
	    while (c < playerToSliderMap.Length) {
	        if (Globals.playersOnLeft[c]) {
	            teamSliders[0].AddYieldPopup(currentPlayerSlides[j]);
	            playerToSliderMap[c++] = currentPlayerSlides[j++];
	        } else {
	            teamSliders[1].AddYieldPopup(currentPlayerSlides[l]);
	            playerToSliderMap[c++] = currentPlayerSlides[l++];
	        }
        }
	}
	
	public virtual void Update() {
		timeSinceLastMessage += Time.deltaTime;
		
		// Keeps the popups at a constant on-screen size while the orthographic camera zooms.
		float newScale = Camera.main.orthographicSize / originalCameraSize;
		// The scale is written only when it changes, which avoids reassigning it every frame.
		if (scalingTransform.localScale.x != newScale)
			scalingTransform.localScale = new Vector3(newScale, newScale, 1);	
		
		if (!Globals.ShipSelect && !Globals.TitleScreen && !Globals.GameEnd) CheckUpperMessageQueue();
    }
    
    /** 
     * type: 0 = force message
     *       1 = queue upper bar message
     *       2 = queue bottom bar message
     */
    public virtual void QueuePopupMessage(int team, string message, int messageType) {
        // Type 3, which the comment above leaves out, routes to QueueMessage and treats team as a
        // 1-based player number; any other type only logs.
        if (messageType == 0) {
            ForceUpperMessage(team, message);
        } else if (messageType == 1) {
            QueueUpperMessage(team, message);
        } else if (messageType == 2) {
            QueueTeamMessage(team, message);
        } else if (messageType == 3) {
            QueueMessage(team, message);
        } else {
            DebugText.Instance.Text("messagePopupManager::QueuePopupMessage - queued message with invalid messageType!"); }
    }
	
	/// <summary>
	/// player is 1-based. The text gets a prefix: the bot type name for a bot, else the player's
	/// initials, else the localized player-number format. A separator follows, "%" when
	/// SetVariables.BadgeNames is set and three spaces otherwise.
	/// </summary>
	public virtual void QueueMessage(int player, string message) {
        // inputname
        object inputName = null;
        if (SetVariables.BadgeNames) inputName = "%";
        else inputName = "   ";
	    
	    // The side comes from playersOnLeft; left players go to teamSliders[0] and all others to
	    // teamSliders[1].
	    if (Globals.playersOnLeft[player-1]) {
	        // A behavior value other than -1 indexes the BotTypes names for the prefix; -1 falls
	        // through to initials or the player number.
	        if (MotherBrain.playerBehavior[player - 1] != -1) teamSliders[0].QueueMessageForTeam(player, (MotherBrain.BotTypes())[MotherBrain.playerBehavior[player - 1]] + inputName + message);
	        else if (Globals.GetPlayerInitials(player) != null && Globals.GetPlayerInitials(player) != string.Empty) {
                string initials = Globals.GetPlayerInitials(player);
                teamSliders[0].QueueMessageForTeam(player, initials + inputName + message);
            } else {
                string playerNumberFormat = LocalizationManager.Instance().GetLocalizedWordForKey("playerNumberFormat");
                teamSliders[0].QueueMessageForTeam(player, string.Format(playerNumberFormat, player.ToString()) + inputName + message);
            }
	    } else {
			// Same three-way prefix choice as the left branch, sent to the right team slider.
			if (MotherBrain.playerBehavior[player - 1] != -1) teamSliders[1].QueueMessageForTeam(player, (MotherBrain.BotTypes())[MotherBrain.playerBehavior[player - 1]] + inputName + message);
			else if (Globals.GetPlayerInitials(player) != null && Globals.GetPlayerInitials(player) != string.Empty) {
                string initials = Globals.GetPlayerInitials(player);
                teamSliders[1].QueueMessageForTeam(player, initials + inputName + message);
            } else {
                string playerNumberFormat = LocalizationManager.Instance().GetLocalizedWordForKey("playerNumberFormat");
                teamSliders[1].QueueMessageForTeam(player, string.Format(playerNumberFormat, player.ToString()) + inputName + message);
            }
	    }
	}

	/// <summary>
	/// team is used directly as the index, so only 0 and 1 are valid.
	/// </summary>
	public virtual void QueueTeamMessage(int team, string message) {
	    teamSliders[team].QueueMessageForTeam(message);
    }
	
	public virtual void CheckUpperMessageQueue() {
	    
	    // Dropping popups whose objects have gone inactive is what lets the next queued message
	    // spawn on that side.
	    if (leftUpper) {
	        if (!leftUpper.gameObject.activeInHierarchy) leftUpper = null;
	    }
	    
	    if (rightUpper) {
	        if (!rightUpper.gameObject.activeInHierarchy) rightUpper = null;
	    }
	    
	    // The head is spawned from Peek before Dequeue, so a throw in SpawnUpperMessage leaves the
	    // message queued.
	    if (leftQueue.Count > 0) {
	        if (!leftUpper) {
	            SpawnUpperMessage(0, leftQueue.Peek().message);
			    leftQueue.Dequeue();
	        } else if (!leftUpper.gameObject.activeInHierarchy) {
		        SpawnUpperMessage(0, leftQueue.Peek().message);
			    leftQueue.Dequeue();
		    }
		    lastUpperMessageTime = Time.time;
	    }
	    
	    if (rightQueue.Count > 0) {
	        if (!rightUpper) {
	            SpawnUpperMessage(1, rightQueue.Peek().message);
			    rightQueue.Dequeue();
	        } else if (!rightUpper.gameObject.activeInHierarchy) {
		        SpawnUpperMessage(1, rightQueue.Peek().message);
			    rightQueue.Dequeue();
		    }
		    lastUpperMessageTime = Time.time;
	    }
	    
	    if (topMessageMode == TopMessageMode.Pregame) {
        
	        // The first active ball moves the mode to Sequence and shows the localized VIDEOBALL
	        // text on both sides.
	        int ballCount = asteroidHitSpikeBlackHole.currentActiveBalls();
	        if (ballCount > 0) {
	            string message = LocalizationManager.Instance().GetLocalizedWordForKey("VIDEOBALL");
	            topMessageMode = TopMessageMode.Sequence;
	            QueueUpperMessage(0, message);
		        QueueUpperMessage(1, message);
            }
        
        } else if (topMessageMode == TopMessageMode.Sequence) {
	        
	        // After the tenth step the mode switches to Info, starting the reset timer and a
	        // random topic.
	        if (sequenceIndex >= sequenceLength) {
	            topMessageMode = TopMessageMode.Info;
	            sequenceEndTime = Time.time;
	            // random topic
	            topic = Random.Range(0, TOP_MESSAGE_TOPICS);
	            sameTopicCount = 0;
	            
	        } else {
	            // One step is taken per idle gap of upperIdleLimit seconds. A step that returns
	            // empty queues nothing and leaves lastUpperMessageTime unchanged, so the next step
	            // runs on the very next frame.
	            if (Time.time - lastUpperMessageTime > upperIdleLimit) {
	                string nextSequence = GetNextInSequence();
	                if (nextSequence != string.Empty) {
	                    QueueUpperMessage(0, nextSequence);
		                QueueUpperMessage(1, nextSequence);
                    }
                }
            }
	    } else if (topMessageMode == TopMessageMode.Info) {  //display player's info
	        // Info mode advances only after infoTopicIdleLimit idle seconds; network play and
	        // PaxMode queue no stats, though the reset check below still runs.
	        if (Time.time - lastUpperMessageTime > infoTopicIdleLimit) {
	            if (!Globals.UnetMultiplayer && !SetVariables.PaxMode) {
	                sameTopicCount++;
	                // With 4 players, passes 1 and 2 show team slots 1 and 2, and pass 3 only
	                // advances the topic, so each topic takes three idle gaps.
	                if (sameTopicCount <= Globals.numberOfPlayers / 2) {
	                    // Individual topics look up the player in slot sameTopicCount on each team
	                    // and queue that player's stat on their own side when they have initials.
	                    if (topic != 0) {
			                //individual stats
			                string player1Initials = Globals.GetPlayerInitials( Globals.GetPlayerNumberFromPlayerOnTeam(true, sameTopicCount) );
			                string player2Initials = Globals.GetPlayerInitials( Globals.GetPlayerNumberFromPlayerOnTeam(false, sameTopicCount) );
		                    
			                if (!string.IsNullOrEmpty(player1Initials)) {
				                string message = SelectStatMessage(player1Initials);
				                if (message != string.Empty) {
					                QueueUpperMessage(0, message);
				                }
			                }
		                    
			                if (!string.IsNullOrEmpty(player2Initials)) {
				                string message = SelectStatMessage(player2Initials);
				                if (message != string.Empty) {
					                QueueUpperMessage(1, message);
				                }
			                }
	                        
	                    } else { // team stats
	                        // Team records appear only in 4-player games, once per pass, so with
	                        // topic 0 the two passes queue the same records twice.
	                        if (Globals.numberOfPlayers == 4) {
                                string player1InitialsLeft = Globals.GetPlayerInitials( Globals.GetPlayerNumberFromPlayerOnTeam(true, 1) );
                                string player1InitialsRight = Globals.GetPlayerInitials( Globals.GetPlayerNumberFromPlayerOnTeam(false, 1) );
                                
                                string player2InitialsLeft = Globals.GetPlayerInitials( Globals.GetPlayerNumberFromPlayerOnTeam(true, 2) );
                                string player2InitialsRight = Globals.GetPlayerInitials( Globals.GetPlayerNumberFromPlayerOnTeam(false, 2) );
                                    
                                if (!string.IsNullOrEmpty(player1InitialsLeft) && !string.IsNullOrEmpty(player2InitialsLeft)
                                    && player1InitialsLeft != string.Empty && player2InitialsLeft != string.Empty) { // make sure both players on left team have initials
                                
                                    string message = GetTeamStatMessage(player1InitialsLeft, player2InitialsLeft);
                                    if (message != string.Empty) {
                                        QueueUpperMessage(0, message);
                                    }
                                }
                                
                                if (!string.IsNullOrEmpty(player1InitialsRight) && !string.IsNullOrEmpty(player2InitialsRight)
                                    && player1InitialsRight != string.Empty && player2InitialsRight != string.Empty) { // make sure both players on right team have initials
                                
                                    string message = GetTeamStatMessage(player1InitialsRight, player2InitialsRight);
                                    if (message != string.Empty) {
                                        QueueUpperMessage(1, message);
                                    }
                                }
                            }
                        }
                    }
                                    
                    
                } else {
                    // Moves to the next topic, wrapping 7 to 0, and restarts the slot count.
                    topic++;
                    if (topic >= TOP_MESSAGE_TOPICS) topic = 0;
                    sameTopicCount = 0;
                }
	            
	        }
	        // Checked on every Info frame, not just after idle gaps, so the settings sequence
	        // replays from step 1 every sequenceResetTime seconds.
	        if (Time.time - sequenceEndTime > sequenceResetTime) {
	            topMessageMode = TopMessageMode.Sequence;
	            sequenceIndex = 0;
	        }
	    }
	}
	
	/// <summary>
	/// Returns empty for a pair with no recorded wins, losses or ties. Otherwise it returns the
	/// team name, "%" and the record, using the ties format only when ties are nonzero; the "%"
	/// puts the team name in the name frame.
	/// </summary>
	public virtual string GetTeamStatMessage(string initials1, string initials2)
	{
	    savedTeamStats existingStats = savedTeamStats.GetTeamStats(initials1, initials2);
        string cleanData = string.Empty;
		string text = null;
		if (existingStats.wins == 0 && existingStats.losses == 0 && existingStats.ties == 0)
		{
			print("not popping: team " + savedTeamStats.CreateTeamName(initials1, initials2) + " has 0 career wins, losses, and ties");
			return string.Empty;
		}
		if (existingStats.ties == 0)
		{
			text = LocalizationManager.Instance().GetLocalizedWordForKey("WINSLOSSES");
			cleanData = string.Format(text, existingStats.wins, existingStats.losses);
		}
		else
		{
			text = LocalizationManager.Instance().GetLocalizedWordForKey("WINSLOSSESTIES");
			cleanData = string.Format(text, existingStats.wins, existingStats.losses, existingStats.ties);
		}
		return savedTeamStats.CreateTeamName(initials1, initials2) + "%" + cleanData;
	}
	
	/// <summary>
	/// Builds "initials%stat" for the current topic and returns empty whenever the chosen count is
	/// zero, so the caller queues nothing. Topic 0 yields the initials followed by "%" and an empty
	/// stat.
	/// </summary>
	public virtual string SelectStatMessage(string playerInitials)
	{
		savedPlayerStats statsForCurrentMode = savedPlayerStats.GetPlayerStatsForCurrentMode(playerInitials);
		string text = string.Empty;
		string text2 = null;
		switch (topic)
		{
		case 0:
			break;
		// A win/loss record is shown only if the player has at least one game; the ties format is
		// used only when ties are nonzero.
		case 1:
			if (statsForCurrentMode.TotalWins() == 0 && statsForCurrentMode.TotalLosses() == 0 && statsForCurrentMode.TotalTies() == 0)
			{
				return string.Empty;
			}
			if (statsForCurrentMode.TotalTies() == 0)
			{
				text2 = LocalizationManager.Instance().GetLocalizedWordForKey("WINSLOSSES");
				text = string.Format(text2, statsForCurrentMode.TotalWins(), statsForCurrentMode.TotalLosses());
			}
			else
			{
				text2 = LocalizationManager.Instance().GetLocalizedWordForKey("WINSLOSSESTIES");
				text = string.Format(text2, statsForCurrentMode.TotalWins(), statsForCurrentMode.TotalLosses(), statsForCurrentMode.TotalTies());
			}
			break;
		case 2:
			if (statsForCurrentMode.TotalGoals() == 0)
			{
				return string.Empty;
			}
			// The counter lookup receives the count together with two keys, and its result is
			// formatted with the same count.
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.TotalGoals(), "CAREERGOAL", "CAREERGOALS");
			text = string.Format(text2, statsForCurrentMode.TotalGoals());
			break;
		case 3:
			if (statsForCurrentMode.slamdunks == 0)
			{
				return string.Empty;
			}
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.slamdunks, "CAREERSLAMDUNK", "CAREERSLAMDUNKS");
			text = string.Format(text2, statsForCurrentMode.slamdunks);
			break;
		case 4:
			if (statsForCurrentMode.jams == 0)
			{
				return string.Empty;
			}
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.jams, "CAREERJAM", "CAREERJAMS");
			text = string.Format(text2, statsForCurrentMode.jams);
			break;
		case 5:
			if (statsForCurrentMode.downtowns == 0)
			{
				return string.Empty;
			}
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.downtowns, "CAREERDOWNTOWN", "CAREERDOWNTOWNS");
			text = string.Format(text2, statsForCurrentMode.downtowns);
			break;
		case 6:
			if (statsForCurrentMode.homeruns == 0)
			{
				return string.Empty;
			}
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.homeruns, "CAREERHOMERUN", "CAREERHOMERUNS");
			text = string.Format(text2, statsForCurrentMode.homeruns);
			break;
		case 7:
			if (statsForCurrentMode.assists == 0)
			{
				return string.Empty;
			}
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.assists, "CAREERASSIST", "CAREERASSISTS");
			text = string.Format(text2, statsForCurrentMode.assists);
			break;
		// Values outside 0 to 7 fall back to the career goals message of topic 2.
		default:
			if (statsForCurrentMode.TotalGoals() == 0)
			{
				return string.Empty;
			}
			text2 = LocalizationManager.Instance().GetLocalizedCounterWordForKey(statsForCurrentMode.TotalGoals(), "CAREERGOAL", "CAREERGOALS");
			text = string.Format(text2, statsForCurrentMode.TotalGoals());
			break;
		}
		return playerInitials + "%" + text;
	}
	
	/// <summary>
	/// The pre-increment makes the first call return step 1, so sequenceIndex ends up equal to the
	/// last step shown. Steps 1 to 10 each return empty when their setting is at its default, and
	/// any later index returns null.
	/// </summary>
	public virtual string GetNextInSequence() {
	    int index = ++sequenceIndex;
	    
	    if (index == 1) { // goals to win
	        // A score limit of 0 skips this step.
	        if (displayScores.ScoreLimit != 0) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("GoalsToWin");
	            return string.Format(text, displayScores.ScoreLimit); }
	        else {
	            return string.Empty;
	        }
	    
	    } else if (index == 2) { // total ball count
	        // More than one ball shows the count, zero or fewer shows the infinite text, and
	        // exactly one shows the one-ball text.
	        if (SetVariables.TotalAsteroids > 1) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("TotalBalls");
	            return string.Format(text, SetVariables.TotalAsteroids); }
	        else if (SetVariables.TotalAsteroids <= 0) {
	            return LocalizationManager.Instance().GetLocalizedWordForKey("InfiniteBalls"); }
	        else {
	            return LocalizationManager.Instance().GetLocalizedWordForKey("OneBall");
	        }
	    
	    } else if (index == 3) { // time limit
	        // This step is skipped when myTime is 0 or startTime is infinite.
	        if (timerScript.myTime == 0 || float.IsInfinity(timerScript.startTime)) {
	            return string.Empty; }
	        else {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("TimeLimitX");
	            return string.Format(text, timerScript.startTime);
	        }
	    
	    } else if (index == 4) { // TOUCHDOWN!!!
	        // Steps 4 to 10 announce a goal type only when it is worth more than 1 point and the
	        // game is not network multiplayer; for example, a Touchdown value of 3 gives the
	        // TouchdownsX text formatted with 3.
	        if (GoalValues.Touchdown > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("TouchdownsX");
	            return string.Format(text, GoalValues.Touchdown); }
	        else {
	            return string.Empty; }
	    
	    } else if (index == 5) { // own goal
	        if (GoalValues.OwnGoal > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("OwnGoalsX");
	            return string.Format(text, GoalValues.OwnGoal); }
	        else {
	            return string.Empty; }
	    
	    } else if (index == 6) { // slam dunk
	        if (GoalValues.SlamDunk > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("SlamDunksX");
	            return string.Format(text, GoalValues.SlamDunk); }
	        else {
	            return string.Empty; }
	    
	    } else if (index == 7) { // Jams
	        if (GoalValues.Jam > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("JamsX");
	            return string.Format(text, GoalValues.Jam); }
	        else {
	            return string.Empty; }
	    
	    } else if (index == 8) { // Downtown
	        if (GoalValues.Downtown > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("DowntownsX");
	            return string.Format(text, GoalValues.Downtown); }
	        else {
	            return string.Empty; }
	    
	    } else if (index == 9) { // Grand Slam
	        if (GoalValues.GrandSlam > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("GrandSlamsX");
	            return string.Format(text, GoalValues.GrandSlam); }
	        else {
	            return string.Empty; }
	    
	    } else if (index == 10) { // Home Run
	        if (GoalValues.HomeRun > 1 && !Globals.UnetMultiplayer) {
	            string text = LocalizationManager.Instance().GetLocalizedWordForKey("HomeRunsX");
	            return string.Format(text, GoalValues.HomeRun); }
	        else {
	            return string.Empty; }
	    
	    }
	    
	    return null;
	}
	
	//Queues an UpperMessage
	public virtual void QueueUpperMessage(int team, string newMessage) {
		if (team == 0) {
		    leftQueue.Enqueue(new MessageForPopup(newMessage));
			}
		else {
		    rightQueue.Enqueue(new MessageForPopup(newMessage));
			}
	}
	
	//Clears the queues and spawns an UpperMessage right away
	public virtual void ForceUpperMessage(int team, string newMessage) {
	    rightQueue.Clear();
	    leftQueue.Clear();
	    
	    if (team == 0 && leftUpper) {
	        leftUpper.SlideOut();
	    } else if (team == 1 && rightUpper) {
	        rightUpper.SlideOut();
	    }
	    
	    SpawnUpperMessage(team, newMessage);
	}
	
	//Called from CheckUpperMessageQueue*, Spawns the visuals for an upper bar message
	public virtual void SpawnUpperMessage(int team, string newMessage) {
	    
	    // The pooled "TopPopper" object must carry a touchDLeftPos component, or upperRef is null.
	    GameObject newUpper = ObjectPool.current.GetPoolObj("TopPopper");
	    touchDLeftPos upperRef = (touchDLeftPos)newUpper.GetComponent(typeof(touchDLeftPos));
		
			// Storing the new popup as the side's current one blocks that side's queue until the
			// popup's object goes inactive.
			if (team == 0) {
				upperRef.forLeftTeam = true;
				leftUpper = upperRef;
			} else {
				upperRef.forLeftTeam = false;
				rightUpper = upperRef;
			}
			
		newUpper.SetActiveRecursively(true);
		
		// "%" divides the name from the body. Without it, the whole text becomes the body, the
		// name frame is hidden and the body moves to a fixed x position.
		int colonLine = newMessage.IndexOf("%");
		if (colonLine == -1) {
		    upperRef.text.text = newMessage;
		    upperRef.nameFrame.SetActive(false);
		    upperRef.nameText.gameObject.SetActive(false);
		    
		    upperRef.text.transform.localPosition = new Vector3(1.763282f, upperRef.text.transform.localPosition.y,
		        upperRef.text.transform.localPosition.z);
		    
		} else {
		    
		    upperRef.nameFrame.SetActive(true);
		    upperRef.nameText.gameObject.SetActive(true);
		    // The name is the text before the first "%", and the body is everything after it.
		    upperRef.nameText.text = newMessage.Substring(0, colonLine);
		    
		    // In network multiplayer the name field shows the whole message, "%" included, at 0.6
		    // of its current scale and shifted 0.7 along negative z.
		    if (Globals.UnetMultiplayer) {
		        upperRef.nameText.text = newMessage;
		        upperRef.nameText.transform.localScale = upperRef.nameText.transform.localScale * 0.6f; //lil' bit smaller
		        upperRef.nameText.transform.position = new Vector3(upperRef.nameText.transform.position.x,
		                                                                        upperRef.nameText.transform.position.y,
		                                                                        upperRef.nameText.transform.position.z - 0.7f);
		    } else if (colonLine == 6) {
    		    upperRef.nameText.transform.localScale = upperRef.nameText.transform.localScale * 0.7f; //lil' bit smaller
		        upperRef.nameText.transform.position = new Vector3(upperRef.nameText.transform.position.x,
		                                                                        upperRef.nameText.transform.position.y,
		                                                                        upperRef.nameText.transform.position.z - 0.5f);
		    }
		    upperRef.text.text = newMessage.Substring(colonLine + 1);
		    // ok, basically the right message needs to be lined up with the logo as much as possible
		    upperRef.text.transform.localPosition = new Vector3(-6.541849f, upperRef.text.transform.localPosition.y,
		        upperRef.text.transform.localPosition.z);
		    // The body scale depends on its length: under 15 characters it is unchanged, at
		    // exactly 15 it becomes 0.85, and above 15 it becomes 0.76 minus 0.02 per extra
		    // character, so 20 characters give 0.66.
		    int num4 = upperRef.text.text.Length;
		    Vector3 localScale = upperRef.text.transform.localScale;
		    if (num4 == 15) {
		        upperRef.text.transform.localScale = localScale * 0.85f;
		    }
		    if (num4 > 15) {
		        float num5 = 0.02f * (num4 - 15);
		        upperRef.text.transform.localScale = localScale * (0.76f - num5);
		    }
		}
		upperRef.trivialMessage = false;
	}
	
	//Queues a message on the slider of the message's player
	public virtual void FireMessage(MessageForPopup message) {
	    playerToSliderMap[message.player - 1].QueueMessage(message.message);
	}
	
	public virtual void Reposition() {
	    float distanceFromCamera = (transform.position - Camera.main.transform.position).y;
        float cameraY = Camera.main.ViewportToWorldPoint(new Vector3(0, 0, distanceFromCamera)).y;
	}
	
	/// <summary>
	/// Empties both queues and slides out both current popups; the references stay set until their
	/// objects go inactive.
	/// </summary>
	public virtual void StopMessages() {
	    rightQueue.Clear();
	    leftQueue.Clear();
	    if (leftUpper) {
	        leftUpper.SlideOut();
	    }
	    if (rightUpper) {
	        rightUpper.SlideOut();
	    }
	}
	
	public virtual void Main() { }
}
