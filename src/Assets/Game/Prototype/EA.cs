namespace Assets.Game.Prototype
{
    /// <summary>
    /// One bonus stat of an equip, such as 力道+12.
    /// </summary>
    public class EA
    {
        public string Name;
        public int Value;

        public string ToTxt()
        {
            return string.Format("{0}+{1}", Name, Value);
        }
    }
}
