/*
 * Result passed to LoadingDone and CloudLoadingDone handlers: SUCCESS 0, ERROR 1.
 */
using UnityEngine;

public enum LoadMessages
{
  SUCCESS,
  ERROR,
}
