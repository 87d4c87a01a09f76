/*
 * Plain data record of an item: its id, count, name and description.
 */
namespace Assets.Game.Message
{
    public class Item
    {
        public int Id;
        public int Count;
        public string Name;
        public string Desc;
    }
}
