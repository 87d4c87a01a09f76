// Stand-in for Unity's BoxCollider: the touch area of a widget.
namespace UnityEngine
{
    public class BoxCollider : Component
    {
        public Vector3 size;
    }
}
