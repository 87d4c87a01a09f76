using Assets.Game.Component.Popup;

namespace Assets.Game.Message
{
    /// <summary>
    /// Timed event window, all in unix seconds.
    /// </summary>
    public class CheckActivitySssRP : RP
    {
        public long Nowtime;
        public long Begintime;
        public long Endtime;

        public override void Execute()
        {
            AcitvitySongPop.Instance.SyncUI(this);
        }
    }
}
