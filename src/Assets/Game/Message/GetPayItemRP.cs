using System.Collections.Generic;
using Assets.Game.Component.Popup;

namespace Assets.Game.Message
{
    /// <summary>
    /// Top-up packs, the ids of the packs already bought and the VIP progress.
    /// </summary>
    public class GetPayItemRP : RP
    {
        public int VipLevel;
        public int NextVipLevel;
        public int NextNeed;
        public List<ConfPayVO> Items = new List<ConfPayVO>();
        public List<int> Buys = new List<int>();

        public override void Execute()
        {
            RechargePop.Instance.GetPayItemRP = this;
        }
    }
}
