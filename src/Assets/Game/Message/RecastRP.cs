using Assets.Game.Component.Popup;
using Assets.Game.Prototype;

namespace Assets.Game.Message
{
    /// <summary>
    /// Reroll reply: the slot's new equip and the gold left.
    /// </summary>
    public class RecastRP : RP
    {
        public int Id;
        public Equip Equip;
        public int Gold;

        public override void Execute()
        {
            var client = GameRoot.Instance.CurClient;
            client.AllESlots[Id].Equip = Equip;
            client.Gold = Gold;
            RecastPop.Instance.Sync();
        }
    }
}
