// Stand-in for Unity's Sprite: art is missing, so a sprite is a blank placeholder with a name.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
