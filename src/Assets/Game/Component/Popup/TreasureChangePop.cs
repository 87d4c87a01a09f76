/*
 * Lists, in a scroll panel, every treasure in Res.Treasures except cimId. Each gets one
 * TreasureChangeIntro row synced with both the current id and the candidate id, and then the popup
 * is shown. Each call rebuilds all rows.
 */
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Popup
{
    /// <summary>
    /// Treasure change list: one row for each other treasure, with a wear button.
    /// </summary>
    public class TreasureChangePop : Pop
    {
        private static TreasureChangePop _instance;

        public static TreasureChangePop Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create<TreasureChangePop>("treasureChangePop");
                return _instance;
            }
        }

        private UIPanel _panel;

        public override void Initialize()
        {
            base.Initialize();
            AddFrame(new Vector2(0.961f, 0.715f));
            _panel = gameObject.AddGo("g").AddScrollView(new Vector2(0.85f, 0.6f), 11);
        }

        public void ShowEquipChange(int cimId)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount stays fixed
            // while this loop runs.
            for (int i = 0; i < _panel.transform.childCount; i++)
                GameObject.Destroy(_panel.transform.GetChild(i).gameObject);
            int row = 0;
            foreach (var id in Res.Treasures.Keys)
            {
                if (id == cimId)
                    continue;
                var intro = _panel.gameObject.AddGo(string.Format("row{0}", id)).AddComponent<TreasureChangeIntro>();
                intro.Initialize();
                // row counts only the added rows, so the skipped id leaves no gap: 0.22, 0.06,
                // -0.10 and so on.
                intro.transform.SetPos(0, 0.22f - row++ * 0.16f);
                intro.SyncTreasureChange(cimId, id);
            }
            Showup(false);
        }
    }
}
