// Stand-in for UnityEngine.LayerMask (Unity 4 API): the project's layer names.
namespace UnityEngine
{
    public struct LayerMask
    {
        /// <summary>
        /// The layer names are fixed here; Unity reads them from the project's tag and layer
        /// settings.
        /// </summary>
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
    }
}
