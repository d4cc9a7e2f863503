using UnityEngine;
using static Boot;

/// <summary>
/// The leaderboards screens, as the engine's scene files would hold them: the ranked boards ("onlineLeaderboard")
/// and the challenge time boards. No scene name for the latter appears in the code: the host registers them as
/// "challengeLeaderboard".
/// </summary>
public static class LeaderboardScenes
{
	public const int Rows = 8;

	public static void Register()
	{
		EngineHost.RegisterScene("onlineLeaderboard", () => Screen(true));
		EngineHost.RegisterScene("challengeLeaderboard", () => Screen(false));
	}

	/// <summary>
	/// The board screen: the hub with eight rows (rank, name, score, wins, losses), the top cursor over
	/// back / board / view and the row cursor. With isOnline on it shows the ranked boards, off the
	/// challenge time boards.
	/// </summary>
	public static LeaderboardHub Screen(bool online)
	{
		InputObject();
		var root = Node("leaderboards");
		var hub = root.gameObject.AddComponent<LeaderboardHub>();
		hub.isOnline = online;
		hub.rankTexts = new TextMesh[Rows];
		hub.playerNameTexts = new TextMesh[Rows];
		hub.scoreTexts = new TextMesh[Rows];
		hub.onlineWinsTexts = new TextMesh[Rows];
		hub.onlineLossesTexts = new TextMesh[Rows];
		for (int i = 0; i < Rows; i++)
		{
			var row = Node("row" + i, root);
			row.position = new Vector3(0, 0, -2 * i);
			hub.rankTexts[i] = Text("rank", row);
			hub.playerNameTexts[i] = Text("name", row);
			hub.scoreTexts[i] = Text("score", row);
			hub.onlineWinsTexts[i] = Text("wins", row);
			hub.onlineLossesTexts[i] = Text("losses", row);
		}
		hub.boardModeText = Text("boardMode", root);
		hub.boardNameText = Text("boardName", root);
		hub.loadingObject = Text("loading", root).gameObject;
		hub.notificationStrip = Node("notificationStrip", root).gameObject;
		hub.notificationStrip.SetActive(false);
		hub.playerHighlight = Node("highlight", root).gameObject.AddComponent<LBPlayerHighlight>();
		hub.playerHighlight.gameObject.AddComponent<MeshRenderer>();

		var top = Node("cursor", root).gameObject;
		var rows = Node("listCursor", root).gameObject;
		var cursor = top.AddComponent<cursorLeaderboards>();
		cursor.leaderboardHub = hub;
		cursor.cursorPositions = new Transform[5];
		for (int i = 0; i < 5; i++) cursor.cursorPositions[i] = Node("slot" + i, root);
		cursor.myCursor = Rendered("myCursor", top.transform);
		cursor.smallCursor = Rendered("smallCursor", top.transform);
		cursor.blinkCursor = Rendered("blinkCursor", top.transform);
		cursor.myWobbleScript = top.AddComponent<wobbleGeneral>();
		cursor.swipeInObj = EngineHost.CreatePrefab(null, "swipeIn").transform;
		cursor.listCursor = rows.transform;

		rows.AddComponent<MeshRenderer>();
		rows.AddComponent<wobbleGeneral>();
		var list = rows.AddComponent<cursorLeaderboardsVert>();
		list.leaderboardHub = hub;
		list.offset = -2;
		list.blinkObj = Rendered("blink", rows.transform);
		list.topCursor = top.transform;
		rows.SetActive(false);
		return hub;
	}

	static Transform Rendered(string name, Transform parent)
	{
		var t = Node(name, parent);
		t.gameObject.AddComponent<MeshRenderer>();
		return t;
	}
}
