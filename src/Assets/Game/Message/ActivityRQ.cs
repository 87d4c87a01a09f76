namespace Assets.Game.Message
{
    /// <summary>
    /// Timed event request: Action 7 asks the gift state, 8 claims the daily gift, 9 asks the event window.
    /// </summary>
    public class ActivityRQ : RQ
    {
        public int Action;
    }
}
