/*
 * Shows one vitality reward row: text labels and a progress readout on a drag-scrollable
 * background, with a claimed marker in the readout's place once the target is reached. Count is
 * the target and Initialize leaves it at 0, so callers set it before Sync. Sync then compares the
 * given count with it and clamps.
 */
using Assets.Game.Prototype;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component
{
    public class VitalityGiftIntro:JXComponent
    {
        private UI2DSprite _bgVitality;
        public UILabel _labelTT1;
        public UI2DSprite _claimedSprite;
        public UILabel _progressLabel;
        public UILabel _labelTT3;
        /// <summary>
        /// Target count for the row; with the initial 0, any non-negative count passed to Sync
        /// shows the row as claimed.
        /// </summary>
        public int Count;
        public int CurCount;
        private VitalityGift _vitalityGift;

        public VitalityGift VitalityGift
        {
            get
            {
                return _vitalityGift;
            }
            set
            {
                _vitalityGift = value;
            }
        }

        public override void Initialize()
        {
            Count = 0;
            CurCount = 0;

            var sprite = gameObject.AddGo("bg");
            _bgVitality = sprite.AddUISprite("icon19", 4, new Vector2(), new Vector4(24, 24, 24, 24), new Vector2(0.787f, 0.05f)).AddCollider();
            _bgVitality.gameObject.AddComponent<UIDragScrollView>();

            _labelTT1 = _bgVitality.gameObject.AddGo("tt1").AddTTLabel(Res.Msyh, 0.020f, new Vector2(-0.161f, 0f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);
            // The ResizeFreely given to AddTTLabel is replaced with ClampContent and a fixed
            // width, so long text is cut at 462 pixels instead of widening the row.
            _labelTT1.overflowMethod = UILabel.Overflow.ClampContent;
            _labelTT1.width = 462;
            _labelTT1.alignment = NGUIText.Alignment.Left;

            _progressLabel = _bgVitality.gameObject.AddGo("tt2").AddTTLabel(Res.Msyh, 0.020f, new Vector2(0.135f, 0f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);
            _progressLabel.overflowMethod = UILabel.Overflow.ClampContent;
            _progressLabel.width = 150;
            _progressLabel.alignment = NGUIText.Alignment.Center;

            _labelTT3 = _bgVitality.gameObject.AddGo("tt3").AddTTLabel(Res.Msyh, 0.020f, new Vector2(0.321f, 0f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);
            _labelTT3.overflowMethod = UILabel.Overflow.ClampContent;
            _labelTT3.width = 100;
            _labelTT3.alignment = NGUIText.Alignment.Center;

            // The claimed marker sits at the same position as the progress label, so it starts
            // hidden and Sync shows only one of the two.
            _claimedSprite = _bgVitality.gameObject.AddGo("tt").AddUISprite("VgiftGot", 4, new Vector2(0.135f, 0f));
            _claimedSprite.gameObject.SetActive(false);
        }

        public void Sync(int curCount)
        {
            CurCount = curCount;
            // Reaching or passing Count clamps CurCount to it, e.g. Count 5 and Sync(7) store 5
            // and show the marker, while Sync(3) shows the label as 3/5.
            if (CurCount >= Count)
            {
                _claimedSprite.gameObject.SetActive(true);
                CurCount = Count;
                _progressLabel.gameObject.SetActive(false);
            }
            else
            {
                _claimedSprite.gameObject.SetActive(false);
                _progressLabel.gameObject.SetActive(true);
            }
            // The text is written in both branches, even when the label is hidden, and begins with
            // an NGUI color tag.
            _progressLabel.text = string.Format("[510800]{0}/{1}", CurCount, Count);
        }
    }
}
