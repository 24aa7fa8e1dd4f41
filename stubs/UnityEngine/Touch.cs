// Stand-in for UnityEngine.Touch and UnityEngine.TouchPhase (Unity 4 API): one finger on the screen.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3
    }

    public struct Touch
    {
        // Stand-in host API: the host builds the touches it feeds to Input.SetTouches.
        public Touch(Vector2 position, TouchPhase phase)
        {
            this.position = position;
            this.phase = phase;
        }

        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }
}
