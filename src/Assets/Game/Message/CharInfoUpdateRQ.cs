namespace Assets.Game.Message
{
    /// <summary>
    /// Asks for the refreshed info of the hero Hid.
    /// </summary>
    public class CharInfoUpdateRQ : RQ
    {
        public string Hid;
    }
}
