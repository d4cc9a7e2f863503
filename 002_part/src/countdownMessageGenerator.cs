using System;
using UnityEngine;

[Serializable]
public class countdownMessageGenerator : MonoBehaviour {

    // Use this for initialization
    public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
