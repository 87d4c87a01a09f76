namespace Assets.Game.Message
{
    /// <summary>
    /// VIP gift request for one level.
    /// </summary>
    public class VipRQ : RQ
    {
        public int Action;
        public int Level;
    }
}
