/*
 * Keeps a vibration on/off setting stored through VideoballPrefs, plus one persistent component
 * that counts down a vibration duration for each player every frame. The setting is read once on
 * demand and cached in a static int. The enable and disable calls rewrite that cache.
 * ResetLoadedStatus makes the next read reload it. Update and Vibrate test the cached field
 * directly, not the getter, so they do nothing until the setting has been loaded or set.
 */
using UnityEngine;

public class Vibration : MonoBehaviour {
    private static int VibrationEnabled;
    public static Vibration Instance;
    private float[] vibrationTimer;

    static private bool settingLoaded = false;

    public static void DisableVibrationSetting() {
        VibrationEnabled = 0;
        // SetInt changes only the in-memory prefs table; it reaches disk when VideoballPrefs.Save
        // runs.
        VideoballPrefs.SetInt("VibrationEnabled", 0);
    }

    public static void EnableVibrationSetting() {
        VibrationEnabled = 1;
        VideoballPrefs.SetInt("VibrationEnabled", 1);
    }

    public static bool GetVibrationEnabledSetting() {
        if(!settingLoaded) {
            VibrationEnabled = VideoballPrefs.GetInt("VibrationEnabled", 1);
            settingLoaded = true;
        }
        return VibrationEnabled != 0;
    }

    public static void ResetLoadedStatus() {
        settingLoaded = false;
    }

    private void Start() {
        // A later instance destroys its own GameObject, so only the first survives scene loads.
        if (Instance) {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        // Six slots, indexed by player number minus one.
        vibrationTimer = new float[6];
    }

    void Update() {
        if (VibrationEnabled == 0) {
            return;
        }

        for (int i = 0; i < vibrationTimer.Length; i++) {
            if (vibrationTimer[i] > 0) {
                // Unscaled time keeps timers running when the time scale is zero; e.g. 0.5 s at
                // 0.02 s per frame ends after 25 frames.
                vibrationTimer[i] -= Time.unscaledDeltaTime;
                if (vibrationTimer[i] <= 0) {
                    vibrationTimer[i] = 0;
                }
            }
        }
    }

    public void Vibrate(int player, float duration, int largeMotor, int smallMotor) {
        if (VibrationEnabled == 0) {
            return;
        }
        // player is 1-based: player 1 writes slot 0, and a player outside 1..6 throws
        // IndexOutOfRangeException.
        vibrationTimer[player - 1] = duration;
    }
}
