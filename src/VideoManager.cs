using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the publisher video on the device's full-screen player and reports when it has ended.
/// </summary>
public class VideoManager : MonoBehaviour, IVideo
{
    public string videoFile = "PublisherVideo.mp4";

    public event VideoComplete onVideoComplete;
    public void TriggerVideoCompleteEvent()
    {
        if (onVideoComplete != null)
        {
            onVideoComplete();
        }
    }

    public void ShowVideo()
    {
        StartCoroutine(PlayVideo());
    }

    /// <summary>
    /// The full-screen player holds the game until the video ends; the end is reported a frame
    /// later.
    /// </summary>
    IEnumerator PlayVideo()
    {
        Handheld.PlayFullScreenMovie(videoFile, Color.black, FullScreenMovieControlMode.CancelOnInput);
        yield return null;
        TriggerVideoCompleteEvent();
    }

    public void DestroyVideo()
    {
        Destroy(this);
    }
}
