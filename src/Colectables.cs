/*
 * Pickup kinds passed to ObjectColected handlers, numbered 0 to 3.
 */
using UnityEngine;

public enum Colectables
{
  Coins,
  Life,
  TimeBonus,
  Artefact
}
