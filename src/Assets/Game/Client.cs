using System.Collections.Generic;
using System.Linq;

namespace Assets.Game
{
    /// <summary>
    /// The logged-in player.
    /// </summary>
    public class Client
    {
        public string Name;
        public int Gold;
        public string ServerNo;

        /// <summary>
        /// Equip slots by slot id; a slot with no hero is a bag slot.
        /// </summary>
        public Dictionary<int, ESlot> AllESlots = new Dictionary<int, ESlot>();

        public List<ESlot> FreeESlots
        {
            get { return AllESlots.Values.Where(s => string.IsNullOrEmpty(s.HId) && s.Equip == null).ToList(); }
        }
    }
}
