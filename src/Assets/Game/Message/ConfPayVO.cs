namespace Assets.Game.Message
{
    /// <summary>
    /// One top-up pack: its price in yuan and the gold it gives; MorePresentFlag hides the
    /// first-purchase bonus.
    /// </summary>
    public class ConfPayVO
    {
        public int Id;
        public int Rmb;
        public int Gold;
        public bool MorePresentFlag;
    }
}
