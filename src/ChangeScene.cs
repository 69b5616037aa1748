/*
 * Switches scenes by passing the name straight to SceneManager.LoadScene.
 */
using UnityEngine.SceneManagement;

public class ChangeScene
{
    public static void StartChange(string scene, int mode = 0)
    {
        SceneManager.LoadScene(scene);
    }
}
