/*
 * Load restarts the game in a named scene, and the other helpers look up objects, the user's save
 * and the active scene. Tests run one at a time because these helpers share static game state.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game afresh in a scene, as the example does, and clicks as the player.
public static class Play
{
    /// <summary>
    /// Clears the save, the purchase answer and the audio log before loading, so nothing set by an
    /// earlier test carries over.
    /// </summary>
    public static void Load(string scene)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Main.Sington();
        GDEDataManager.Init("gde_data");
        Store.answerPaid = false;
        MasterAudio.played.Clear();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.RunFrame();
    }

    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    public static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }
    public static string Scene { get { return SceneManager.GetActiveScene().name; } }
    public static InfoWindowsCtrl Window { get { return Find<InfoWindowsCtrl>(); } }
    /// <summary>
    /// First throws when no SceneButton has that key.
    /// </summary>
    public static SceneButton Map(string key) { return UnityEngine.Object.FindObjectsOfType<SceneButton>().First(b => b.data.Key == key); }
    public static UITween Tween(string name) { return GameObject.Find(name).GetComponent<UITween>(); }
    public static bool Shown(string name) { return GameObject.Find(name) != null; }
}
