/*
 * One buyable item: its key, its unlock state and its coin price.
 */
namespace GameDataEditor
{
    public class GDEItemData
    {
        public string Key;
        public bool isunlcok;
        public int money;
    }
}
