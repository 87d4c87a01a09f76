using Assets.Game.Prototype;

namespace Assets.Game
{
    /// <summary>
    /// An equip slot: worn by hero HId, or in the bag when HId is empty.
    /// </summary>
    public class ESlot
    {
        public string HId;
        public Equip Equip;
    }
}
