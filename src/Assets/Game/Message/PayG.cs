using System.Collections.Generic;

namespace Assets.Game.Message
{
    /// <summary>
    /// First-buy gift: Enabled is 1 while it can still be claimed.
    /// </summary>
    public class PayG
    {
        public int Enabled;
        public List<Reward> Rewards;
    }
}
