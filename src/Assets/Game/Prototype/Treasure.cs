namespace Assets.Game.Prototype
{
    /// <summary>
    /// Config row of a treasure; seals is a comma-separated list.
    /// </summary>
    public class Treasure
    {
        public string name;
        public int quality;
        public string seals;
    }
}
