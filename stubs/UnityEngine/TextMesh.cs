// Stand-in for UnityEngine.TextMesh (Unity 4 API): 3D text settings, no drawing.
namespace UnityEngine
{
    [RequireComponent(typeof(MeshRenderer))]
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public float characterSize { get; set; } = 1f;
        public float lineSpacing { get; set; } = 1f;

        internal override void CopyFrom(Component original)
        {
            TextMesh o = (TextMesh)original;
            text = o.text;
            color = o.color;
            characterSize = o.characterSize;
            lineSpacing = o.lineSpacing;
        }
    }
}
