// Stand-in for NGUI's UIBasicSprite: fill, flip and border settings.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Filled
    }

    public enum Flip
    {
        Nothing,
        Horizontally
    }

    public enum FillDirection
    {
        Horizontal
    }

    public Type type;
    public Flip flip;
    public FillDirection fillDirection;
    public float fillAmount = 1f;
    public Vector4 border;
}
