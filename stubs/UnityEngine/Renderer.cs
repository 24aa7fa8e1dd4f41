// Stand-in for UnityEngine.Renderer, MeshRenderer, SpriteRenderer and SkinnedMeshRenderer (Unity 4 API): materials, no drawing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        // Built with the default material, as a renderer that the editor creates.
        private Material[] shared = { new Material("Default-Material") };
        private bool[] owned = new bool[1];

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return shared.Length > 0 ? shared[0] : null; }
            set { sharedMaterials = new[] { value }; }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])shared.Clone(); }
            set
            {
                shared = (Material[])value.Clone();
                owned = new bool[shared.Length];
            }
        }

        // Reading the material gives this renderer its own copy first (once), as in Unity.
        public Material material
        {
            get { return shared.Length > 0 ? Own(0) : null; }
            set { sharedMaterial = value; }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < shared.Length; i++)
                {
                    Own(i);
                }
                return (Material[])shared.Clone();
            }
            set { sharedMaterials = value; }
        }

        private Material Own(int index)
        {
            if (!owned[index] && shared[index] != null)
            {
                Material copy = new Material(shared[index]);
                copy.name = shared[index].name + " (Instance)";
                shared[index] = copy;
            }
            owned[index] = true;
            return shared[index];
        }

        // No meshes here: a unit box at the object, scaled. With a TextMesh, the extent of its text: a character
        // characterSize * 0.5 wide (characterSize for wide ones such as CJK), a line characterSize * lineSpacing tall.
        public Bounds bounds
        {
            get
            {
                TextMesh textMesh = GetComponent<TextMesh>();
                if (textMesh == null)
                {
                    return new Bounds(transform.position, transform.lossyScale);
                }
                string[] lines = textMesh.text.Split('\n');
                float width = 0f;
                foreach (string line in lines)
                {
                    float lineWidth = 0f;
                    foreach (char character in line)
                    {
                        lineWidth += character >= 0x2E80 ? 1f : 0.5f;
                    }
                    width = Mathf.Max(width, lineWidth);
                }
                Vector3 scale = transform.lossyScale;
                float height = lines.Length * textMesh.lineSpacing;
                Vector3 size = new Vector3(Mathf.Abs(width * scale.x), Mathf.Abs(height * scale.y), 0f) * textMesh.characterSize;
                return new Bounds(transform.position, size);
            }
        }

        internal override void CopyFrom(Component original)
        {
            Renderer o = (Renderer)original;
            enabled = o.enabled;
            shared = (Material[])o.shared.Clone();
            owned = new bool[shared.Length];
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        internal override void CopyFrom(Component original)
        {
            base.CopyFrom(original);
            sprite = ((SpriteRenderer)original).sprite;
            color = ((SpriteRenderer)original).color;
        }
    }
}
