// Stand-in for NGUI's UIWidget: size, depth, colour and pivot; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Left,
        Center,
        Right,
        BottomLeft
    }

    public int width;
    public int height;
    public int depth;
    public Color color = new Color(1, 1, 1);
    public Pivot pivot = Pivot.Center;
}
