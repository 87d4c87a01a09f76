/*
 * Keeps one page bar, made on first access under the first UI root; MainPage.Show records itself
 * in CurPage.
 */
using Assets.Game.Util;

namespace Assets.Game.Component
{
    /// <summary>
    /// Page bar; CurPage is the page shown now.
    /// </summary>
    public class BottomBar : JXComponent
    {
        private static BottomBar _instance;

        public static BottomBar Instance
        {
            get
            {
                // Needs a UIRoot already awake in UIRoot.list; with none, list[0] throws.
                if (_instance == null)
                    _instance = UIRoot.list[0].gameObject.AddGo("BottomBar").AddComponent<BottomBar>();
                return _instance;
            }
        }

        public JXComponent CurPage;
    }
}
