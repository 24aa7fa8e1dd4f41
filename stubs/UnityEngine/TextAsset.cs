// Stand-in for UnityEngine.TextAsset (Unity 4 API): a text file from the Resources folder.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] content;

        internal TextAsset(byte[] bytes)
        {
            content = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(content); }
        }
    }
}
