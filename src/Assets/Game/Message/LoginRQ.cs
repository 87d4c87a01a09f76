namespace Assets.Game.Message
{
    /// <summary>
    /// Logs the account User in.
    /// </summary>
    public class LoginRQ : RQ
    {
        public string User;
    }
}
