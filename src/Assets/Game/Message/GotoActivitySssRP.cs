using Assets.Game.Component.Popup;

namespace Assets.Game.Message
{
    /// <summary>
    /// Timed event gift state; TodayGet is 1 once today's gift is claimed.
    /// </summary>
    public class GotoActivitySssRP : RP
    {
        public int TodayGet;

        public override void Execute()
        {
            AcitvitySongPop.Instance.showSync(this);
        }
    }
}
