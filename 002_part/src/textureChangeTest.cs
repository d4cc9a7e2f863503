/*
 * Holds three texture references set in the inspector and has no behavior.
 */
using UnityEngine;

[System.Serializable]
public class textureChangeTest : MonoBehaviour {

public Texture textureDiag;
public Texture textureDots;
public Texture textureGray;

}
