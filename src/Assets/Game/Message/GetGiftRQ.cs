namespace Assets.Game.Message
{
    /// <summary>
    /// Claims the first-buy gift.
    /// </summary>
    public class GetGiftRQ : RQ
    {
        public int Type;
    }
}
