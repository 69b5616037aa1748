using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The game's access to its data; made on first use, when it loads the game data file.
/// </summary>
public class Main
{
    static Main single;

    public static Main Sington()
    {
        if (single == null)
        {
            single = new Main();
            GDEDataManager.Init("gde_data");
        }
        return single;
    }

    public GDEUserDataData GetUserData()
    {
        GDEUserDataData data;
        GDEDataManager.DataDictionary.TryGetCustom("UserData", out data);
        return data;
    }

    public List<string> GetKeysBySchema(string schema)
    {
        return GDEDataManager.GetKeysBySchema(schema);
    }

    // Levels are keyed by their number: Level1, Level2 and so on.
    public GDELevelDataData GetNowLevelData(int level)
    {
        GDELevelDataData data;
        GDEDataManager.DataDictionary.TryGetCustom("Level" + level, out data);
        return data;
    }

    public GDEDataDictionary GetGameDate()
    {
        return GDEDataManager.DataDictionary;
    }
}
