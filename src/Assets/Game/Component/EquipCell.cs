/*
 * Shows one equip as an icon with its quality frame and a LevelShow, all built once by Initialize
 * and refilled by each Sync, so Initialize must run before the first Sync. Taps on the icon reach
 * OnTap, which forwards them to the delegate stored by the latest Sync. A Sync without a delegate
 * clears the previous one.
 */
using Assets.Game.Prototype;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component
{
    /// <summary>
    /// Equip icon in its quality frame with the level readouts; a tap runs the delegate given to
    /// Sync while EnableClick is set.
    /// </summary>
    public class EquipCell : JXComponent
    {
        public bool EnableClick = true;
        private UI2DSprite _icon;
        private UI2DSprite _frame;
        private LevelShow _levelShow;
        private EventDelegate _onClick;

        public override void Initialize()
        {
            base.Initialize();
            _icon = gameObject.AddGo("icon").AddUISprite("equip0", 8, Vector2.zero, new Vector4(), new Vector2(0.121f, 0.068f)).AddTrigger(new EventDelegate(OnTap));
            // The frame is a child of the icon, so it follows the icon's position, and its depth 9
            // draws it above the icon's 8.
            _frame = _icon.gameObject.AddGo("q").AddUISprite("q0", 9, Vector2.zero, new Vector4(), new Vector2(0.121f, 0.068f));
            _levelShow = gameObject.AddComponent<LevelShow>();
            _levelShow.Initialize();
        }

        public void Sync(Equip equip, EventDelegate onClick = null)
        {
            _icon.sprite2D = Res.SpriteGet(string.Format("equip{0}", equip.Eid));
            _frame.sprite2D = Res.SpriteGet(string.Format("q{0}", equip.Quality));
            _levelShow.Sync(equip);
            _onClick = onClick;
        }

        void OnTap()
        {
            if (EnableClick && _onClick != null)
                _onClick.Execute();
        }
    }
}
