// Stand-in for UnityEngine.TextMesh, TextAnchor and TextAlignment (Unity 4 API): 3D text settings, no drawing.
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    [RequireComponent(typeof(MeshRenderer))]
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public float characterSize { get; set; } = 1f;
        public int fontSize { get; set; }
        public TextAnchor anchor { get; set; } = TextAnchor.UpperLeft;
        public TextAlignment alignment { get; set; } = TextAlignment.Left;
        public float lineSpacing { get; set; } = 1f;

        internal override void CopyFrom(Component original)
        {
            TextMesh o = (TextMesh)original;
            text = o.text;
            color = o.color;
            characterSize = o.characterSize;
            fontSize = o.fontSize;
            anchor = o.anchor;
            alignment = o.alignment;
            lineSpacing = o.lineSpacing;
        }
    }
}
