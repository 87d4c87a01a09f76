namespace Assets.Game.Message
{
    /// <summary>
    /// Rerolls the stats of the equip in slot Id.
    /// </summary>
    public class RecastRQ : RQ
    {
        public int Id;
        public int Type;
    }
}
