namespace Assets.Game.Prototype
{
    /// <summary>
    /// A treasure the player holds; CimId is its key in Res.Treasures.
    /// </summary>
    public class Cimelia
    {
        public int CimId;
    }
}
