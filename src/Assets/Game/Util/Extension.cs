/*
 * Every builder adds a component to the given object, sets its properties, places it with SetPos
 * and returns it, so calls chain as in AddGo(...).AddUISprite(...).AddTrigger(...). Fractions
 * become pixels as follows: x and widths are multiplied by 1080; y, heights and font sizes by
 * 1920. Both label kinds share AddLabel and differ only in the font they set.
 */
using System;
using UnityEngine;

namespace Assets.Game.Util
{
    /// <summary>
    /// Builds NGUI widgets in code. Positions and sizes are fractions of the 1080x1920 design
    /// screen; a size of zero keeps the sprite's own size.
    /// </summary>
    public static class Extension
    {
        private const float ScreenWidth = 1080;
        private const float ScreenHeight = 1920;

        public static GameObject AddGo(this GameObject parent, string name, string tag = "Untagged")
        {
            var go = new GameObject(name);
            // Unity throws for a tag that is not defined in the project.
            go.tag = tag;
            go.transform.parent = parent.transform;
            return go;
        }

        public static UI2DSprite AddUISprite(this GameObject go, string sprite, int depth, Vector2 pos = default(Vector2), Vector4 border = default(Vector4), Vector2 size = default(Vector2), UIWidget.Pivot pivot = UIWidget.Pivot.Center)
        {
            var uiSprite = go.AddComponent<UI2DSprite>();
            uiSprite.sprite2D = Res.SpriteGet(sprite);
            uiSprite.depth = depth;
            uiSprite.border = border;
            uiSprite.pivot = pivot;
            // If either axis is non-zero, both are applied. (0.121, 0.068) gives 131 x 131 pixels,
            // from 130.68 and 130.56, while (0.2, 0) gives a height of 0.
            if (size.x != 0 || size.y != 0)
            {
                uiSprite.width = (int)Math.Round(size.x * ScreenWidth);
                uiSprite.height = (int)Math.Round(size.y * ScreenHeight);
            }
            // Position is always set, so the default pos puts the widget at its parent's origin.
            go.transform.SetPos(pos.x, pos.y);
            return uiSprite;
        }

        public static UILabel AddTTLabel(this GameObject go, Font font, float size, Vector2 pos = default(Vector2), UILabel.Overflow overflow = UILabel.Overflow.ResizeFreely, NGUIText.Alignment alignment = NGUIText.Alignment.Automatic, UIWidget.Pivot pivot = UIWidget.Pivot.Center)
        {
            var label = AddLabel(go, size, pos, overflow, pivot);
            label.trueTypeFont = font;
            label.alignment = alignment;
            return label;
        }

        /// <summary>
        /// A call with a Pivot as its fourth argument binds here, since the full overload expects
        /// an Overflow in that position.
        /// </summary>
        public static UILabel AddTTLabel(this GameObject go, Font font, float size, Vector2 pos, UIWidget.Pivot pivot)
        {
            return go.AddTTLabel(font, size, pos, UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, pivot);
        }

        public static UILabel AddBMLabel(this GameObject go, string fontName, float size, Vector2 pos, UILabel.Overflow overflow)
        {
            var label = AddLabel(go, size, pos, overflow, UIWidget.Pivot.Center);
            label.bitmapFont = Resources.Load<UIFont>("Fonts/" + fontName);
            return label;
        }

        public static UILabel AddBMLabel(this GameObject go, string fontName, float size, Vector2 pos, UIWidget.Pivot pivot)
        {
            var label = go.AddBMLabel(fontName, size, pos, UILabel.Overflow.ResizeFreely);
            label.pivot = pivot;
            return label;
        }

        private static UILabel AddLabel(GameObject go, float size, Vector2 pos, UILabel.Overflow overflow, UIWidget.Pivot pivot)
        {
            var label = go.AddComponent<UILabel>();
            // A size of 0.02 gives 38 pixels (38.4 rounded), and 0.016 gives 31.
            label.fontSize = (int)Math.Round(size * ScreenHeight);
            label.overflowMethod = overflow;
            label.pivot = pivot;
            go.transform.SetPos(pos.x, pos.y);
            return label;
        }

        /// <summary>
        /// Runs the delegate on a tap, through the object's UIEventTrigger, and gives it a touch area.
        /// </summary>
        public static T AddTrigger<T>(this T mono, EventDelegate eventDelegate, Vector2 size = default(Vector2)) where T : UnityEngine.Component
        {
            // An existing trigger is reused, so repeated calls add delegates to the same onClick
            // list and each tap runs them all.
            var trigger = mono.GetComponent<UIEventTrigger>() ?? mono.gameObject.AddComponent<UIEventTrigger>();
            trigger.onClick.Add(eventDelegate);
            // The collider takes the widget's current size, so AddTrigger must follow the call
            // that sizes the widget, as it does in the AddUISprite chains.
            return mono.AddCollider(size);
        }

        /// <summary>
        /// Sets the touch area in pixels; a size of zero takes the widget's own size.
        /// </summary>
        public static T AddCollider<T>(this T mono, Vector2 size = default(Vector2)) where T : UnityEngine.Component
        {
            var collider = mono.GetComponent<BoxCollider>() ?? mono.gameObject.AddComponent<BoxCollider>();
            var widget = mono.GetComponent<UIWidget>();
            // Only an all-zero size is replaced, and without a UIWidget it stays zero. A 259 x 96
            // button gets a 259 x 96 collider.
            if (size.x == 0 && size.y == 0 && widget != null)
                size = new Vector2(widget.width, widget.height);
            collider.size = size;
            return mono;
        }

        public static void SetPos(this Transform transform, float x, float y)
        {
            // For example, (0, -0.17) becomes (0, -326.4) in local space.
            transform.localPosition = new Vector3(x * ScreenWidth, y * ScreenHeight, 0);
        }

        /// <summary>
        /// "510800" gives the colour with red 0x51, green 0x08 and blue 0x00.
        /// </summary>
        public static Color ParseColor(this string hex)
        {
            // Non-hex text makes Convert.ToInt32 throw FormatException. Only the low 24 bits are
            // used, and alpha is always 1.
            var rgb = Convert.ToInt32(hex, 16);
            return new Color((rgb >> 16 & 0xff) / 255f, (rgb >> 8 & 0xff) / 255f, (rgb & 0xff) / 255f);
        }

        public static UIPanel AddScrollView(this GameObject go, Vector2 size, int depth)
        {
            var panel = go.AddComponent<UIPanel>();
            panel.depth = depth;
            // 0.85 x 0.6 clips to 918 x 1152 pixels.
            panel.clipSize = new Vector2(size.x * ScreenWidth, size.y * ScreenHeight);
            go.AddComponent<UIScrollView>();
            return panel;
        }
    }
}
