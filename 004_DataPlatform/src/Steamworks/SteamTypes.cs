/*
 * Declares two interop types: an int-backed playback status enum and a callback message struct
 * holding a user handle, callback id, and a sized data pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Steamworks {
    public enum AudioPlayback_Status : int {
        AudioPlayback_Undefined = 0,
        AudioPlayback_Playing = 1,
        AudioPlayback_Paused = 2,
        AudioPlayback_Idle = 3,
    }

    /// <summary>
    /// Sequential layout with 8-byte packing fixes field order and alignment when the struct is
    /// marshaled to or from native memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct CallbackMsg_t {
        public int m_hSteamUser;
        public int m_iCallback;
        public IntPtr m_pubParam;
        public int m_cubParam;
    }
}
