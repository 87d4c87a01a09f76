namespace Assets.Game.Message
{
    /// <summary>
    /// Asks for the top-up packs and the VIP progress.
    /// </summary>
    public class GetPayItemRQ : RQ
    {
    }
}
