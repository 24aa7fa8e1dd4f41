// Stand-in for UnityEngine.Shader (Unity 4 API): a named shader; Find always finds one.
namespace UnityEngine
{
    public sealed class Shader : Object
    {
        internal Shader()
        {
        }

        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }
}
