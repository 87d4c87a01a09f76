namespace Assets.Game.Message
{
    /// <summary>
    /// The game server's end of the connection; it answers through Net.Reply.
    /// </summary>
    public interface IServer
    {
        void Receive(RQ rq);
    }
}
