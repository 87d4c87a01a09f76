// Stand-in for NGUI's UIDragScrollView: marks a widget that drags its scroll view.
public class UIDragScrollView : UnityEngine.MonoBehaviour
{
}
