// Stand-in for UnityEngine.LayerMask (Unity 4 API): a layer bit mask and the project's layer names.
namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly string[] LayerNames = new string[32];

        static LayerMask()
        {
            LayerNames[0] = "Default";
            LayerNames[1] = "TransparentFX";
            LayerNames[2] = "Ignore Raycast";
            LayerNames[4] = "Water";
            LayerNames[5] = "UI";
            LayerNames[8] = "Buttons";
        }

        private int mask;

        public int value
        {
            get { return mask; }
            set { mask = value; }
        }

        public static implicit operator int(LayerMask layerMask)
        {
            return layerMask.mask;
        }

        public static implicit operator LayerMask(int intVal)
        {
            LayerMask layerMask = new LayerMask();
            layerMask.mask = intVal;
            return layerMask;
        }

        public static int NameToLayer(string layerName)
        {
            for (int i = 0; i < LayerNames.Length; i++)
            {
                if (LayerNames[i] != null && LayerNames[i] == layerName)
                {
                    return i;
                }
            }
            return -1;
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < LayerNames.Length && LayerNames[layer] != null ? LayerNames[layer] : "";
        }
    }
}
