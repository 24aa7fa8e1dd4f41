/*
 * Success or error outcome, with SUCCESS as 0 and ERROR as 1.
 */
using UnityEngine;

public enum LanguageMessages
{
  SUCCESS,
  ERROR,
}
