/*
 * Shakes this object sideways while the static rattle value is above zero. rattle decays by 8.4
 * per unscaled second, and the sideways offset flips direction every 0.1 s. Each shaking frame
 * adds that offset to the position, and a server copy sends one rattle RPC as each shake begins.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Look At")]
public class mySmoothLook : MonoBehaviour
{
    float counter;
    public Transform target;
    public float damping = 6.0f;
    public bool smooth = true;

    public static float rattle;
    public static bool isServerSmoothLook;
    private float prevRattle;

    public Vector3 rattleVec = new Vector3(0, 0, 0);
    private bool rattleRight = true;

    private Vector3 firstPos;

    private float sideChangeCount;

    public virtual void Update()
    {
        float deltaTime = Time.unscaledDeltaTime;
        if (VideoballPrefs.GetInt("ScreenShakeEnabled") == -1)
            rattle = 0;
        if (rattleRight)
            rattleVec.x = rattle;
        else
            rattleVec.x = rattle * -1;
        sideChangeCount += deltaTime;
        if (sideChangeCount > 0.1f)
        {
            rattleRight = !rattleRight;
            sideChangeCount = 0;
        }
        if (rattle > 0)
        {
            // Requiring prevRattle of 0 limits the RPC to the first frame of each shake.
            if(Globals.UnetMultiplayer && isServerSmoothLook && MessageSender.Instance != null && prevRattle == 0)
            {
                MessageSender.Instance.CallRpc_DoRattle(rattle);
            }
            // A rattle of 1 lasts about 0.12 s before it is clamped to 0.
            rattle -= 8.4f * deltaTime;
            // The offset is added rather than set, so the alternating sides push the object back
            // and forth.
            transform.position = transform.position + (rattleVec * 0.18f * SetVariables.ShakeMod);
        }
        if (rattle < 0)
            rattle = 0;
        prevRattle = rattle;
    }

    public virtual void Start()
    {
        if(VideoballPrefs.GetInt("ScreenShakeEnabled") == 0)
            VideoballPrefs.SetInt("ScreenShakeEnabled", 1);
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
        firstPos = transform.position;
    }
}
