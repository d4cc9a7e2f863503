namespace mooball.IO
{
	// Imported by OnlineSystem and NetworkConnectionSteam; this type only makes the namespace exist.
	internal static class IOMarker
	{
	}
}
