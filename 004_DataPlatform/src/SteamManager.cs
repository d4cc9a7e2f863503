/*
 * Wraps Steam for the game: the behaviour owns the Steam session, and the nested static class
 * turns board numbers into leaderboard calls. A download runs find-board, then download, then
 * OnDownloaded, which fills the entries, the detail table and the row total before it invokes the
 * download callback. An upload runs find-board, then upload, then OnUploaded. SetCallbacks must be
 * called first for results to reach a caller. Every call result completes only while Update pumps
 * RunCallbacks on an initialised instance.
 */
using System;
using Steamworks;
using UnityEngine;

/// <summary>
/// Single persistent Steam start-up: initialises Steam once, requests the user's stats, pumps Steam
/// callbacks every frame and shuts Steam down on quit. A later copy destroys itself.
/// </summary>
public class SteamManager : MonoBehaviour
{
    private static SteamManager instance;

    private bool initialized;

    private void Awake()
    {
        // A set instance means this object is a copy, so it leaves before touching Steam and only
        // the first instance calls Init.
        if (instance)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        // On failure, initialized stays false, which makes Start, Update and Shutdown do nothing,
        // so the game runs without Steam.
        initialized = SteamAPI.Init();
        if (!initialized)
        {
            Debug.Log("SteamManager: SteamAPI.Init failed, Steam is not available");
        }
    }

    private void Start()
    {
        if (initialized)
        {
            SteamUserStats.RequestCurrentStats();
        }
    }

    private void Update()
    {
        if (initialized)
        {
            // The find, download and upload results below arrive only through this pump.
            SteamAPI.RunCallbacks();
        }
    }

    private void OnApplicationQuit()
    {
        // OnDestroy may also call Shutdown, and the flag it clears makes that second call do
        // nothing.
        Shutdown();
    }

    private void OnDestroy()
    {
        // Only the registered instance shuts down, so a destroyed copy cannot end the first
        // instance's session.
        if (instance == this)
        {
            instance = null;
            Shutdown();
        }
    }

    private void Shutdown()
    {
        if (initialized)
        {
            initialized = false;
            SteamAPI.Shutdown();
        }
    }

    /// <summary>
    /// The Steam boards in LeaderboardHub's numbering: 0-13 challenge clear times (lower is better),
    /// 14-18 the ranked online ratings with wins and losses as details 0 and 1.
    /// </summary>
    public static class Leaderboards
    {
        /// <summary>
        /// Boards below this index sort ascending, fastest time first, and the rest sort
        /// descending.
        /// </summary>
        private const int ChallengeBoards = 14;

        private const int DetailCount = 2;

        /// <summary>
        /// Rows per global page, so offset 1 asks for ranks 1 to 100.
        /// </summary>
        private const int GlobalRows = 100;

        private static readonly string[] boardNames = new string[]
        {
            "Challenge01Time", "Challenge02Time", "Challenge03Time", "Challenge04Time", "Challenge05Time",
            "Challenge06Time", "Challenge07Time", "Challenge08Time", "Challenge09Time", "Challenge10Time",
            "Challenge11Time", "Challenge12Time", "Challenge13Time", "Challenge14Time",
            "solo1v1", "solo2v2", "solo3v3", "team2v2", "team3v3"
        };

        public static int currentTotalRows;

        /// <summary>
        /// Holds the last download's details, one row per entry in entry order, and is empty until
        /// a download completes.
        /// </summary>
        public static int[,] m_LeaderboardDetailsDownloaded = new int[0, DetailCount];

        /// <summary>
        /// Callers fill this before UploadScore.
        /// </summary>
        public static int[] m_LeaderboardDetailsToUpload = new int[DetailCount];

        private static Action<LeaderboardEntry_t[]> downloaded;

        private static Action<LeaderboardScoreUploaded_t> uploaded;

        /// <summary>
        /// Shared across requests, so each new find replaces a pending one instead of running
        /// beside it.
        /// </summary>
        private static readonly CallResult<LeaderboardFindResult_t> findForDownload = CallResult<LeaderboardFindResult_t>.Create();

        private static readonly CallResult<LeaderboardScoresDownloaded_t> downloadResult = CallResult<LeaderboardScoresDownloaded_t>.Create(OnDownloaded);

        public static void SetCallbacks(Action<LeaderboardEntry_t[]> onDownloaded, Action<LeaderboardScoreUploaded_t> onUploaded)
        {
            downloaded = onDownloaded;
            uploaded = onUploaded;
        }

        /// <summary>
        /// Downloads one board: Global from rank offset (1 when 0), around the user from 4 above to 5
        /// below, or every friend. A newer request replaces one still pending.
        /// </summary>
        public static void GetLeaderboard(int board, ELeaderboardDataRequest req, int offset)
        {
            // Cancelling stops an older request's entries from arriving after this one.
            downloadResult.Cancel();
            findForDownload.Set(FindBoard(board), (found, ioFailure) =>
            {
                if (ioFailure || found.m_bLeaderboardFound == 0)
                {
                    currentTotalRows = 0;
                    if (downloaded != null)
                    {
                        downloaded(new LeaderboardEntry_t[0]);
                    }
                    return;
                }
                bool aroundUser = req == ELeaderboardDataRequest.k_ELeaderboardDataRequestGlobalAroundUser;
                // For example, offset 0 gives ranks 1 to 100 and offset 101 gives 101 to 200,
                // while around the user -4 to 5 gives ten rows.
                int start = aroundUser ? -4 : Math.Max(offset, 1);
                int end = aroundUser ? 5 : start + GlobalRows - 1;
                downloadResult.Set(SteamUserStats.DownloadLeaderboardEntries(found.m_hSteamLeaderboard, req, start, end));
            });
        }

        /// <summary>
        /// Uploads a score with m_LeaderboardDetailsToUpload as its details, as they are at the call;
        /// forceUpdate replaces a better score.
        /// </summary>
        public static void UploadScore(int board, int score, bool forceUpdate)
        {
            // The copy stops later edits to the shared array from changing this upload while the
            // find is pending.
            int[] details = (int[])m_LeaderboardDetailsToUpload.Clone();
            ELeaderboardUploadScoreMethod method = forceUpdate ? ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodForceUpdate : ELeaderboardUploadScoreMethod.k_ELeaderboardUploadScoreMethodKeepBest;
            // Each upload gets a fresh CallResult, so several uploads can be pending and none
            // cancels another.
            CallResult<LeaderboardFindResult_t>.Create().Set(FindBoard(board), (found, ioFailure) =>
            {
                if (!ioFailure && found.m_bLeaderboardFound != 0)
                {
                    CallResult<LeaderboardScoreUploaded_t>.Create(OnUploaded).Set(SteamUserStats.UploadLeaderboardScore(found.m_hSteamLeaderboard, method, score, details, details.Length));
                }
            });
        }

        private static SteamAPICall_t FindBoard(int board)
        {
            // Board 13 sorts ascending and board 14 descending. board must be 0 to 18 to index
            // boardNames.
            ELeaderboardSortMethod sort = board < ChallengeBoards ? ELeaderboardSortMethod.k_ELeaderboardSortMethodAscending : ELeaderboardSortMethod.k_ELeaderboardSortMethodDescending;
            return SteamUserStats.FindOrCreateLeaderboard(boardNames[board], sort, ELeaderboardDisplayType.k_ELeaderboardDisplayTypeNumeric);
        }

        private static void OnDownloaded(LeaderboardScoresDownloaded_t result, bool ioFailure)
        {
            int count = ioFailure ? 0 : result.m_cEntryCount;
            LeaderboardEntry_t[] entries = new LeaderboardEntry_t[count];
            int[,] details = new int[count, DetailCount];
            int[] row = new int[DetailCount];
            for (int i = 0; i < count; i++)
            {
                // Clearing the row stops an entry with fewer details from keeping the previous
                // entry's values.
                Array.Clear(row, 0, DetailCount);
                SteamUserStats.GetDownloadedLeaderboardEntry(result.m_hSteamLeaderboardEntries, i, out entries[i], row, DetailCount);
                for (int j = 0; j < DetailCount; j++)
                {
                    details[i, j] = row[j];
                }
            }
            // This is the board's full entry count, not just the rows fetched.
            currentTotalRows = ioFailure ? 0 : SteamUserStats.GetLeaderboardEntryCount(result.m_hSteamLeaderboard);
            // The table is replaced only after it is filled, so readers never see a partial one.
            m_LeaderboardDetailsDownloaded = details;
            if (downloaded != null)
            {
                downloaded(entries);
            }
        }

        private static void OnUploaded(LeaderboardScoreUploaded_t result, bool ioFailure)
        {
            // Failed uploads reach no callback.
            if (uploaded != null && !ioFailure)
            {
                uploaded(result);
            }
        }
    }
}
