/*
 * Posts a message with a link and follows a user by name.
 */
using UnityEngine;

public interface ITwitter
{
  void PostMessage(string description, string link);
  void FollowUser(string userName);
}
