/*
 * Awake publishes the instance, and Start loads Res before building anything, because the tip
 * label reads Res.Msyh, which is null until Load runs. Update dispatches queued replies every
 * frame and then hides the loading mask, whether or not a reply arrived. So a mask shown by
 * RQ.Send(true) lasts at most until the next Update.
 */
using Assets.Game.Component.Page;
using Assets.Game.Message;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game
{
    /// <summary>
    /// The start: loads the resources, builds the main page, and dispatches the server's replies
    /// each frame.
    /// </summary>
    public class GameRoot : MonoBehaviour
    {
        public static GameRoot Instance;

        public Client CurClient;

        /// <summary>
        /// Shown by RQ.Send(true) until the next dispatch.
        /// </summary>
        public GameObject LoadingMask;

        private UILabel _tipLabel;

        public string ErrorInfo
        {
            get { return _tipLabel.text; }
            set
            {
                _tipLabel.text = value;
                // Setting ErrorInfo also shows the tip. Nothing in this class hides it again.
                _tipLabel.gameObject.SetActive(true);
            }
        }

        void Awake()
        {
            Instance = this;
        }

        void Start()
        {
            Res.Load();
            var root = UIRoot.list[0].gameObject;
            root.AddGo("MainPage").AddComponent<MainPage>().Initialize();
            _tipLabel = root.AddGo("tip").AddTTLabel(Res.Msyh, 0.02f, new Vector2(0, 0.3f));
            _tipLabel.depth = 100;
            _tipLabel.gameObject.SetActive(false);
            LoadingMask = root.AddGo("loading");
            LoadingMask.AddUISprite("loading", 100);
            LoadingMask.SetActive(false);
        }

        void Update()
        {
            Net.Dispatch();
            LoadingMask.SetActive(false);
        }

        public void WannaRecast(int id, int type)
        {
            new RecastRQ { Id = id, Type = type }.Send(true);
        }
    }
}
