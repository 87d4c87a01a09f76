/*
 * Keeps one activity page under the first UI root, created and initialized the first time Instance
 * is read. Initialize hides both the page and its red-bag container, so ShowPayRedBagCon only
 * turns the container on. The page itself stays hidden until something else activates it.
 */
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component.Page
{
    /// <summary>
    /// Activity page; its pay red-bag container shows after the top-up shop closes over it.
    /// </summary>
    public class ActivityPage : JXComponent
    {
        private static ActivityPage _instance;

        public static ActivityPage Instance
        {
            get
            {
                if (_instance != null) return _instance;
                _instance = UIRoot.list[0].gameObject.AddGo("ActivityPage").AddComponent<ActivityPage>();
                _instance.Initialize();
                return _instance;
            }
        }

        private GameObject _payRedBagCon;

        public override void Initialize()
        {
            base.Initialize();
            _payRedBagCon = gameObject.AddGo("payRedBagCon");
            _payRedBagCon.AddUISprite("Act_redbag", 10);
            _payRedBagCon.SetActive(false);
            gameObject.SetActive(false);
        }

        public void ShowPayRedBagCon()
        {
            _payRedBagCon.SetActive(true);
        }
    }
}
