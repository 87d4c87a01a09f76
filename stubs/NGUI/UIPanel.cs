// Stand-in for NGUI's UIPanel: depth and clip size.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public Vector2 clipSize;
}
