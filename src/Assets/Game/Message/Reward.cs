using Assets.Game.Prototype;

namespace Assets.Game.Message
{
    /// <summary>
    /// One reward of a gift; EquipReward is set when the reward is an equip.
    /// </summary>
    public class Reward
    {
        public Equip EquipReward;
    }
}
