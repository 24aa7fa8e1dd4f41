// Stand-in for UnityEngine.Cursor and CursorMode (Unity 4 API): remembers the cursor set; nothing is drawn.
namespace UnityEngine
{
    public sealed class Cursor
    {
        // Stand-in host API: the texture last given to SetCursor (null = system cursor).
        public static Texture2D currentTexture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            currentTexture = texture;
        }
    }

    public enum CursorMode
    {
        Auto = 0
    }
}
