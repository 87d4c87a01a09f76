namespace Assets.Game.Message
{
    /// <summary>
    /// Shop and opponent request; Type 6 exchanges the reputation shop item Id.
    /// </summary>
    public class GetOpponentRQ : RQ
    {
        public int Type;
        public string Id;
    }
}
