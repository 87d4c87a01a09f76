namespace Assets.Game.Message
{
    /// <summary>
    /// Asks for the player's state after a payment; type 1 after an online payment.
    /// </summary>
    public class UpdateAfterPayRQ : RQ
    {
        public int Type;

        public UpdateAfterPayRQ()
        {
        }

        public UpdateAfterPayRQ(int type)
        {
            Type = type;
        }
    }
}
