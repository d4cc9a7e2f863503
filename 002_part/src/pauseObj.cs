/*
 * Clears the attached TextMesh every frame by writing nothing. The constructor sets that to empty,
 * but an inspector value replaces it.
 */
using System;
using UnityEngine;

[Serializable]
public class pauseObj : MonoBehaviour
{
  public TextMesh tm;
  public string nothing;

  public pauseObj() => nothing = string.Empty;

  public virtual void Start() => tm = (TextMesh)GetComponent(typeof(TextMesh));

  public virtual void Update() => tm.text = nothing;

  public virtual void Main()
  {
  }
}
