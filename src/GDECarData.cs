/*
 * Holds one car's data: unlock state and prices, current level and upgrade cost, the stat values,
 * and the paint_list, wheel_list and borad_list items with the current pick of each.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    public class GDECarData
    {
        public string Key;
        public string toshow;
        public bool isunlcok;
        public int money;
        public string buycarneedrealmoney;
        public string buycarkeykey;
        public string fullUpdatekey;
        public int nowLevel;
        public int upDateMoney;
        public float speed, speedAdd, handl, handlAdd, rewardmultiple;
        public List<GDEItemData> paint_list, wheel_list, borad_list;
        public GDEItemData nowpaint, nowwheel, nowborad;
    }
}
