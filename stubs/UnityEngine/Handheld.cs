// Stand-in for UnityEngine.Handheld (Unity 4 API): the device's full-screen movie player. There is
// no screen here: the movie is logged and counts as played to its end when the call returns.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2
    }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Debug.Log("Full-screen movie played: " + path);
            return true;
        }
    }
}
