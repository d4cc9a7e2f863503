/// <summary>
/// Serializable enumerations shared by the game: element types for arrays, color categories, field
/// zones, message popup and top message modes, and the modes of two menus.
/// </summary>
[System.Serializable]
public enum ArrayType {
	Float = 0,
	Int32 = 1,
	Bool = 2,
	String = 3,
	Vector2 = 4,
	Vector3 = 5,
	Quaternion = 6,
	Color = 7,
}

[System.Serializable]
public enum ColorCategories {
	None = 0,
	PlayerOne = 1,
	PlayerTwo = 2,
	PlayerThree = 3,
	PlayerFour = 4,
	Background = 5,
	Walls = 6,
	P1OverFloor = 7,
	P2OverFloor = 8,
	Stripes = 9,
	CameraBg = 10,
}

[System.Serializable]
public enum FieldZone {
	Left = 0,
	Neutral = 1,
	Right = 2,
	NoZone = 3,
	/// <summary>
	/// Middle reuses value 1, so it is equal to Neutral and the two cannot be told apart once
	/// stored.
	/// </summary>
	Middle = 1,
}

[System.Serializable]
public enum MessagePopupType {
	FORCED = 0,
	UPPER = 1,
	TEAM = 2,
	STANDARD = 3,
}

[System.Serializable]
public enum RelativeFieldZone {
	Homezone = 0,
	Neutral = 1,
	Endzone = 2,
	NoZone = 3,
	/// <summary>
	/// Defensive, Middle and Offensive reuse 0 to 2, so each one equals Homezone, Neutral or
	/// Endzone in turn.
	/// </summary>
	Defensive = 0,
	Middle = 1,
	Offensive = 2,
}

[System.Serializable]
public enum TopMessageMode {
	Sequence = 0,
	Info = 1,
	Pregame = 2,
}

[System.Serializable]
public enum TrackSelectionMode {
	Pregame = 0,
	Pause = 1,
	TrackSelectionModeLength = 2,
}

[System.Serializable]
public enum statChooserMode {
	NameSelect = 0,
	StatsView = 1,
	DeleteRecord = 2,
	Length = 3,
}
