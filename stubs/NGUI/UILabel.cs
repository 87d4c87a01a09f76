// Stand-in for NGUI's UILabel: text and its layout settings; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ClampContent,
        ResizeFreely,
        ResizeHeight
    }

    public string text = string.Empty;
    public FontStyle fontStyle;
    public Overflow overflowMethod;
    public NGUIText.Alignment alignment;
    public int spacingX;
    public int spacingY;
    public Font trueTypeFont;
    public UIFont bitmapFont;
    public int fontSize;
}
