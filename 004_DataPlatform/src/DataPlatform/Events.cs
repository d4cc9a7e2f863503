/*
 * Declares telemetry senders for challenge progress, scoring moves, time played and online match
 * results. Each sender takes a user id and a player session Guid. Every method carries
 * [Conditional("UNITY_XBOXONE")], so in builds where that symbol is not defined, the compiler
 * removes each call entirely, including the evaluation of its arguments.
 */
using System;
using System.Diagnostics;
using UnityEngine;

namespace DataPlatform
{
	public class Events
	{
	#region Challenge Mode
        /// <summary>
        /// Because of the Conditional attribute, these methods must return void, and side effects
        /// placed in call arguments vanish in builds without UNITY_XBOXONE. The session Guid is
        /// passed by ref, so callers must supply an assignable variable, not a property or an
        /// expression.
        /// </summary>
        [Conditional("UNITY_XBOXONE")]
        public static void SendChallengeLevelCleared(string UserId, ref Guid PlayerSessionId, int LevelCompleted, float ClearTime)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendChallengeModeComplete(string UserId, ref Guid PlayerSessionId)
        {
        }
    #endregion

    #region Moves and Score
        [Conditional("UNITY_XBOXONE")]
        public static void SendDowntown(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendGamePlayed(string UserId, ref Guid PlayerSessionId)
        {
        }

        /// <summary>
        /// CompletionPercent is passed through as given; nothing here checks or scales its range.
        /// </summary>
        [Conditional("UNITY_XBOXONE")]
        public static void SendGameProgress(string UserId, ref Guid PlayerSessionId, float CompletionPercent)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendGrandSlam(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendHomeRun(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendJam(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendMarathonCompleted(string UserId, ref Guid PlayerSessionId)
        {
        }

        /// <summary>
        /// Takes the same round identifiers as SendMultiplayerRoundStart, plus TimeInSeconds and
        /// ExitStatusId. The shared RoundId, SectionId and MultiplayerCorrelationId values are what
        /// tie a round's end to its start.
        /// </summary>
        [Conditional("UNITY_XBOXONE")]
        public static void SendMultiplayerRoundEnd(string UserId, ref Guid RoundId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int MatchTypeId, int DifficultyLevelId, float TimeInSeconds, int ExitStatusId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendMultiplayerRoundStart(string UserId, ref Guid RoundId, int SectionId, ref Guid PlayerSessionId, string MultiplayerCorrelationId, int GameplayModeId, int MatchTypeId, int DifficultyLevelId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendOnlineMatchPlayed(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendOnlineMatchWon(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendReportMatchResult(string UserId, ref Guid PlayerSessionId, int TeamMode, int TeamSize, int Rating, int Wins, int Losses)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendReversal(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendSlam(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendSlamDunk(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendTimeSpent(string UserId, ref Guid PlayerSessionId, float SecondsPlayed)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendTouchdown(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendVideoball20XXCompleted(string UserId, ref Guid PlayerSessionId)
        {
        }

        [Conditional("UNITY_XBOXONE")]
        public static void SendWorldTourCompleted(string UserId, ref Guid PlayerSessionId)
        {
        }
    #endregion
	}
}
