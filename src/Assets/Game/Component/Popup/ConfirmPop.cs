/*
 * A single reusable confirmation dialog. Instance creates it once, and Initialize lays out the
 * title, the text and two buttons. Each ShowConfirmBox call swaps in the texts, the four button
 * sprites and the action before showing the box. The left button only calls Close, while the right
 * one goes through Confirm, which runs the stored action and then closes.
 */
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    /// <summary>
    /// Confirmation box: the left button closes it, the right one runs the action and closes it.
    /// </summary>
    public class ConfirmPop : Pop
    {
        private static ConfirmPop _instance;

        public static ConfirmPop Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create<ConfirmPop>("confirmPop");
                return _instance;
            }
        }

        private UILabel _titleLabel;
        private UILabel _textLabel;
        private UI2DSprite _leftBg;
        private UI2DSprite _leftLabel;
        private UI2DSprite _rightBg;
        private UI2DSprite _rightLabel;
        private EventDelegate.Callback _onRight;

        public override void Initialize()
        {
            base.Initialize();
            AddFrame(new Vector2(0.8f, 0.3f));
            _titleLabel = gameObject.AddGo("title").AddTTLabel(Res.LiTi, 0.03f, new Vector2(0, 0.11f));
            _textLabel = gameObject.AddGo("text").AddTTLabel(Res.Msyh, 0.02f, new Vector2(0, 0.03f));
            _textLabel.color = Extension.ParseColor("510800");
            // The size of 0.24 x 0.05 of the design screen comes out as 259 x 96 pixels through
            // AddUISprite.
            _leftBg = gameObject.AddGo("left").AddUISprite("icon16", 6, new Vector2(-0.18f, -0.08f), new Vector4(48, 40, 48, 40), new Vector2(0.24f, 0.05f))
                .AddTrigger(new EventDelegate(Close)).AddBtnPunchScale();
            _leftLabel = _leftBg.gameObject.AddGo("l").AddUISprite("label25", 8);
            _rightBg = gameObject.AddGo("right").AddUISprite("icon15", 6, new Vector2(0.18f, -0.08f), new Vector4(48, 40, 48, 40), new Vector2(0.24f, 0.05f))
                .AddTrigger(new EventDelegate(Confirm)).AddBtnPunchScale();
            _rightLabel = _rightBg.gameObject.AddGo("l").AddUISprite("label13", 8);
        }

        /// <summary>
        /// Every field is overwritten on each call, so nothing from an earlier box carries over.
        /// </summary>
        public void ShowConfirmBox(string title, string text, Sprite leftBg, Sprite leftLabel, Sprite rightBg, Sprite rightLabel, EventDelegate.Callback onRight)
        {
            _titleLabel.text = title;
            _textLabel.text = text;
            _leftBg.sprite2D = leftBg;
            _leftLabel.sprite2D = leftLabel;
            _rightBg.sprite2D = rightBg;
            _rightLabel.sprite2D = rightLabel;
            _onRight = onRight;
            Showup(false);
        }

        void Confirm()
        {
            // onRight must not be null, because it is invoked here without a check. If the action
            // throws, Close below is not reached.
            _onRight();
            Close();
        }
    }
}
