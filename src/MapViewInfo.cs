/*
 * Show puts the given sprite and name in the large view and shows the lock image only when isLock
 * is true.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The selected map's large view.
/// </summary>
public class MapViewInfo : MonoBehaviour
{
    public Image view;
    public Text mapName;
    public GameObject lockImage;

    public void Show(Sprite sprite, string name, bool isLock)
    {
        view.sprite = sprite;
        mapName.text = name;
        lockImage.SetActive(isLock);
    }
}
