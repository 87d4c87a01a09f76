using Assets.Game.Message;

namespace Assets.Game.Component.Popup
{
    /// <summary>
    /// Gift bag popup; GiftPass holds the first-buy gift state last received.
    /// </summary>
    public class GiftBagPop : Pop
    {
        private static GiftBagPop _instance;

        public static GiftBagPop Instance
        {
            get
            {
                if (_instance == null)
                    _instance = Create<GiftBagPop>("giftBagPop");
                return _instance;
            }
        }

        public NextGiftRP GiftPass;
    }
}
