namespace Assets.Game.Message
{
    /// <summary>
    /// Swaps the worn treasure Id1 for Id2.
    /// </summary>
    public class TreasureChangeRQ : RQ
    {
        public int Id1;
        public int Id2;
    }
}
