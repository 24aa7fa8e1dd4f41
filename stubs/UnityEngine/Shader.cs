// Stand-in for UnityEngine.Shader (Unity 4 API): a named shader.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        internal Shader()
        {
        }
    }
}
