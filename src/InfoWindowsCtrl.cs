using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The confirm window: Yes sends the method to the target, No only closes.
/// </summary>
public class InfoWindowsCtrl : MonoBehaviour
{
    public GameObject window;
    public Text info;
    public GameObject target;
    public string method;

    public static void AddInfo(GameObject target, string text, string method, bool flag = false)
    {
        InfoWindowsCtrl ctrl = FindObjectOfType<InfoWindowsCtrl>();
        ctrl.target = target;
        ctrl.method = method;
        ctrl.info.text = text;
        ctrl.window.SetActive(true);
    }

    public void Yes()
    {
        // Closed first, so the method may open the window again.
        window.SetActive(false);
        target.SendMessage(method);
    }

    public void No()
    {
        window.SetActive(false);
    }
}
