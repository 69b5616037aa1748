using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene: value rises to 1, then the scene asked for loads.
/// </summary>
public class Loading : MonoBehaviour
{
    public static string nextScene;
    public float value;
    public float speed = 1;

    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        SceneManager.LoadScene(loadingScene);
    }

    void Update()
    {
        if (value >= 1)
            return;
        value = System.Math.Min(1, value + speed * Time.deltaTime);
        if (value >= 1)
            SceneManager.LoadScene(nextScene);
    }
}
