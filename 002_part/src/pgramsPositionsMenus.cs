/*
 * Destroys itself when Globals.numberOfPlayers is 2, 4 or 6 and differs from players, so any other
 * count keeps every layout. The first Update copies pgrams world positions into
 * Globals.PgramsPositions.
 */
using System;
using UnityEngine;

[Serializable]
public class pgramsPositionsMenus : MonoBehaviour
{
  public Transform[] pgrams;
  public int players;
  public bool updatedGlobals;

  public pgramsPositionsMenus()
  {
    pgrams = new Transform[4];
    players = 4;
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
    // Set before the loop, so the copy happens a single time.
    updatedGlobals = true;
    for (var index = 0; index < pgrams.Length; ++index)
    {
      Globals.PgramsPositions[index] = pgrams[index].transform.position;
    }
  }

  public virtual void Main()
  {
  }
}
