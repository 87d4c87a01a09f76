using System.Collections.Generic;

namespace Assets.Game.Prototype
{
    /// <summary>
    /// One piece of equipment with its bonus stats; MaxVA caps the sum of the stat values.
    /// </summary>
    public class Equip
    {
        public int Eid;
        public string Name;
        public int Quality;
        public int Level;
        public int RLevel;
        public int MaxVA;
        public List<EA> VA;

        /// <summary>
        /// Index of the quality colour in Res.MColors.
        /// </summary>
        public int GetQColor()
        {
            return Quality;
        }
    }
}
