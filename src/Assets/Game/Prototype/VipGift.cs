namespace Assets.Game.Prototype
{
    /// <summary>
    /// Config row of one VIP level's reward pack.
    /// </summary>
    public class VipGift
    {
        public string Gold;
        public int Gemlevel;
        public int Stone;
        public int Ptg;
    }
}
