using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// One paint, wheel or board in a garage list. A click posts the list's notice; a locked item is
/// bought with coins first.
/// </summary>
public class ItemBuyButton : MonoBehaviour
{
    public string notice;
    public Text price;
    public GameObject lockImage;
    public GDEItemData data;

    public void LoadData(GDEItemData item)
    {
        data = item;
        price.text = "" + item.money;
        lockImage.SetActive(!item.isunlcok);
    }

    public void OnClick()
    {
        if (!data.isunlcok)
        {
            if (Main.Sington().GetUserData().money < data.money)
                return;
            Main.Sington().GetUserData().money -= data.money;
            data.isunlcok = true;
            LoadData(data);
        }
        NotificationCenter.DefaultCenter.PostNotification(this, notice);
    }
}
