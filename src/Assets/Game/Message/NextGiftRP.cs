/*
 * Executing this reply hands it to two popups: it is stored in GiftBagPop.GiftPass before
 * ActivityFristBuyPop.ShowSync runs with it.
 */
using Assets.Game.Component.Popup;

namespace Assets.Game.Message
{
    /// <summary>
    /// First-buy gift state.
    /// </summary>
    public class NextGiftRP : RP
    {
        public PayG PayG;

        public override void Execute()
        {
            GiftBagPop.Instance.GiftPass = this;
            ActivityFristBuyPop.Instance.ShowSync(this);
        }
    }
}
