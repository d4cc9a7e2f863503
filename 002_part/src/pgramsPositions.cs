/*
 * Keeps only the layout whose players count matches Globals.numberOfPlayers when that is 2, 4 or
 * 6. On its first Update it publishes its pgrams world positions to Globals.PgramsPositions.
 */
using System;
using UnityEngine;

[Serializable]
public class pgramsPositions : MonoBehaviour
{
  public Transform[] pgrams;
  public int players;
  public bool updatedGlobals;

  public pgramsPositions()
  {
    pgrams = new Transform[4];
    players = 4;
  }

  public virtual void Awake()
  {
  }

  public virtual void Start()
  {
    if (Globals.numberOfPlayers == 2 && players != 2)
      Destroy(gameObject);
    if (Globals.numberOfPlayers == 4 && players != 4)
      Destroy(gameObject);
    if (Globals.numberOfPlayers != 6 || players == 6)
      return;
    Destroy(gameObject);
  }

  public virtual void Update()
  {
    if (updatedGlobals)
      return;
    updatedGlobals = true;
    // Globals.PgramsPositions needs at least pgrams.Length slots, and each pgrams entry must be
    // assigned.
    for (var index = 0; index < pgrams.Length; ++index)
    {
      Globals.PgramsPositions[index] = pgrams[index].transform.position;
    }
  }

  public virtual void Main()
  {
  }
}
