// Stand-in for Unity's Font: a blank placeholder with a name.
namespace UnityEngine
{
    public class Font : Object
    {
    }
}
