namespace Assets.Game.Message
{
    /// <summary>
    /// Reputation shop entry: the item and its reputation and reforge costs.
    /// </summary>
    public class PopularityShop
    {
        public Item Item;
        public int Popularity;
        public int Reforgevalue;
    }
}
