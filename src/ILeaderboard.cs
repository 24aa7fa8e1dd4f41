/*
 * Submits a long score and shows the leaderboard.
 */
using UnityEngine;

public interface ILeaderboard
{
  void SubmitScore(long score);
  void ShowLeaderboard();
}
