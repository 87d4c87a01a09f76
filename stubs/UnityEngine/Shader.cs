// Stand-in for Unity's Shader: Find gives a shader that only carries its name.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }
}
