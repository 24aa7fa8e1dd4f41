/*
 * Six alignment anchors, corners and middles, explicitly valued 0 to 5.
 */
using UnityEngine;

public enum AlignPosition
{
  TopLeft = 0,
  TopRight = 1,
  BottomLeft = 2,
  BottomRight = 3,
  MiddleLeft = 4,
  MiddleRight = 5,
}
