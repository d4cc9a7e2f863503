/*
 * Makes this object's NetworkTransform send every 0.016 seconds, about 60 times a second.
 */
using UnityEngine;
using UnityEngine.Networking;

[System.Serializable]
public class SetNetworkSendRate : MonoBehaviour {

public void Start () {
	NetworkTransform networkTransform = GetComponent<NetworkTransform>();
	networkTransform.sendInterval = 0.016f;
}
}
