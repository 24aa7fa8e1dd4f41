/*
 * Switches the cursor between its default and hover looks.
 */
using UnityEngine;

public interface ICursor
{
 void SetDefaultCursor();
  void SetHoverCursor();
}
