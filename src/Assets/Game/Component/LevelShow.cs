/*
 * Builds two labels and fills them from an equip. The left label is pivoted at its left edge, so
 * the level text grows rightward from x = -0.05 (-54 pixels). The right label is pivoted at its
 * right edge, so "+RLevel" ends at x = 0.05. Sync needs Initialize to have run first.
 */
using Assets.Game.Prototype;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component
{
    /// <summary>
    /// Level readouts of an equip cell: the level on the left, "+RLevel" on the right.
    /// </summary>
    public class LevelShow : JXComponent
    {
        public GameObject goLevelL;
        public UILabel ulLevelR;
        private UILabel _levelLabel;

        public override void Initialize()
        {
            base.Initialize();
            goLevelL = gameObject.AddGo("levelL");
            _levelLabel = goLevelL.AddTTLabel(Res.Msyh, 0.016f, new Vector2(-0.05f, 0.024f), UIWidget.Pivot.Left);
            ulLevelR = gameObject.AddGo("levelR").AddTTLabel(Res.Msyh, 0.016f, new Vector2(0.05f, 0.024f), UIWidget.Pivot.Right);
        }

        public void Sync(Equip equip)
        {
            _levelLabel.text = string.Format("Lv{0}", equip.Level);
            ulLevelR.text = string.Format("+{0}", equip.RLevel);
        }
    }
}
