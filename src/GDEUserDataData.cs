/*
 * The player's record: coin balance, chosen car, selected scene and current level.
 */
namespace GameDataEditor
{
    public class GDEUserDataData
    {
        public string Key;
        public int money;
        public string nowcar;
        public string nowScene;
        public int nowlevel;
    }
}
