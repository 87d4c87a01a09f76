namespace Assets.Game.Message
{
    /// <summary>
    /// A reply from the game server; Execute joins it to the UI when it is dispatched.
    /// </summary>
    public abstract class RP
    {
        public abstract void Execute();
    }
}
