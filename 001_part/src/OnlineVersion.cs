using UnityEngine;

/// <summary>
/// Build number logged when the online system starts.
/// </summary>
public static class OnlineVersion {
    //! This is the current build number of this version of the codebase. It should be set by Jenkins
    public static int BuildNumber = 5967;
}
