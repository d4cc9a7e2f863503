/*
 * Lists the fourteen challenge level identifiers, challenge01 to challenge14, in numeric order.
 */
using UnityEngine;

public static class ArcadeModeLevelNames {
    /// <summary>
    /// Index i holds challenge number i+1, so challenge01 is at index 0. The array is public and
    /// can be changed at runtime.
    /// </summary>
    public static string[] names = { "challenge01",
                                       "challenge02",
                                       "challenge03",
                                       "challenge04",
                                       "challenge05",
                                       "challenge06",
                                       "challenge07",
                                       "challenge08",
                                       "challenge09",
                                       "challenge10",
                                       "challenge11",
                                       "challenge12",
                                       "challenge13",
                                       "challenge14"
    };
}
