/*
 * One level's data, keyed LevelN by Main.GetNowLevelData, holding Weatherindex.
 */
namespace GameDataEditor
{
    public class GDELevelDataData
    {
        public string Key;
        public int Weatherindex;
    }
}
