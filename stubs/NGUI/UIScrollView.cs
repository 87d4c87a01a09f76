// Stand-in for NGUI's UIScrollView: marks a scrolled panel.
public class UIScrollView : UnityEngine.MonoBehaviour
{
}
