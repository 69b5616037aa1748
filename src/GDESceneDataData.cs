/*
 * One map's data: its shown name, view image, unlock state and coin price, plus the usd and paykey
 * strings.
 */
namespace GameDataEditor
{
    public class GDESceneDataData
    {
        public string Key;
        public string sceneShowName;
        public string viewImage;
        public bool isunlcok;
        public int money;
        public string usd;
        public string paykey;
    }
}
