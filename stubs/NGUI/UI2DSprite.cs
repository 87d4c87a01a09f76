// Stand-in for NGUI's UI2DSprite: the sprite and the shader it is drawn with.
using UnityEngine;

public class UI2DSprite : UIBasicSprite
{
    public Sprite sprite2D;
    public Shader shader;
}
