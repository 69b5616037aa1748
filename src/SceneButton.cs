/*
 * A scene-selection entry. LoadData reads the GDE scene record for a key and shows its name, image
 * and prices. It also switches the lock image and unlock controls for unlocked or locked scenes.
 * The selected scene is kept in user data as nowScene. Clicking or unlocking sets nowScene and
 * posts FreashSceneChoose to every registered button. Only the selected button places its buy
 * controls at the BuyPosition anchors. A scene can be unlocked with coins after a confirm dialog,
 * with a real-money purchase, or with a rewarded ad.
 */
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class SceneButton : SDKComponent
{
    public Text sceneName;
    public Text needCoin;
    public Text needMoney;

    public Image view;
    public Image lockImage;
    public Image outLine;

    public GameObject buyButton;
    public GameObject buyButton2;

    public Image enterText;
    
    public GDESceneDataData data;

    public RewardWatchAdButton WatchADsReward;

    private void Awake()
    {
        // The registered name matches the private method FreashSceneChoose below.
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashSceneChoose");
        if (WatchADsReward != null)
        {
            // Finishing the ad unlocks the map, and pressing the ad button asks SDKManager for a
            // rewarded ad.
            WatchADsReward.finishWatchAdAction = SuccessfullyUnlockMap;
            WatchADsReward.availableActionButton = OnClickWatchVideo;
        }
    }

    private void SuccessfullyUnlockMap()
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        LoadData(data.Key);
        MasterAudio.PlaySound("Buy", 1);
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    private void OnClickWatchVideo(RewardWatchAdButton target)
    {
        SDKManager.Instance().WatchRewardAd(target);
    }
    public void LoadData(string key)
    {
        // This replaces data with the record for key, and every line below reads from it.
        Main.Sington().GetGameDate().TryGetCustom<GDESceneDataData>(key, out data);
        view.sprite = Resources.Load<Sprite>("Icon/" + data.viewImage);
        needCoin.text = "" + data.money;
        needMoney.text = "$" + data.usd;
        sceneName.text = data.sceneShowName.ToUpper();
        if (data.isunlcok)
        {
            view.color = Color.white;
            lockImage.gameObject.SetActive(false);
            buyButton.SetActive(false);
            buyButton2.SetActive(false);
            WatchADsReward.gameObject.SetActive(false);
        }
        else
        {
            // Multiplying white by 0.5 scales all four channels, giving (0.5, 0.5, 0.5, 0.5), so
            // the image is dimmed and half transparent.
            view.color = Color.white * 0.5f;
            lockImage.gameObject.SetActive(true);
            buyButton.SetActive(true);
            // The usd text doubles as a marker: this exact string picks the ad unlock instead of
            // the real-money button.
            if (data.usd == "Watch Ad To Unlock")
            {
                buyButton2.SetActive(false);
                WatchADsReward.gameObject.SetActive(true);
            }
            else
            {
                buyButton2.SetActive(true);
                WatchADsReward.gameObject.SetActive(false);
            }

        }
        // The controls are moved out of this button's hierarchy, and FreashSceneChoose then places
        // them by world position.
        buyButton.transform.parent = transform.parent;
        buyButton2.transform.parent = transform.parent;
        WatchADsReward.gameObject.transform.parent = transform.parent;
    }

    private void FreashSceneChoose()
    {
        if (data == null)
        {
            return;
        }
        // Buttons that are not selected push their controls to y = -100000 instead of deactivating
        // them, which keeps the active states set by LoadData.
        if (Main.Sington().GetUserData().nowScene == data.Key)
        {
            enterText.transform.localScale = Vector3.one;
            outLine.gameObject.SetActive(true);
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashInfo");
            buyButton.transform.position = GameObject.Find("BuyPosition1").transform.position;
            buyButton2.transform.position = GameObject.Find("BuyPosition2").transform.position;
            WatchADsReward.gameObject.transform.position = GameObject.Find("BuyPosition2").transform.position;
        }
        else
        {
            enterText.transform.localScale = Vector3.zero;
            outLine.gameObject.SetActive(false);
            buyButton.transform.position = new Vector3(0, -100000, 0);
            buyButton2.transform.position = new Vector3(0, -100000, 0);
            WatchADsReward.gameObject.transform.position = new Vector3(0, -100000, 0);
        }

        if (Main.Sington().GetUserData().nowScene == data.Key)
        {
            // The shared map view gets the selected scene's sprite and name, with true as the
            // third argument when the scene is locked.
            FindObjectOfType<MapViewInfo>().Show(view.sprite, data.sceneShowName.ToUpper(), !data.isunlcok);
            if (data.isunlcok)
            {
                UITween.HideTween("LockMapButton");
            }
            else
            {
                // A locked selection hides the enter text again and shows the LockMapButton tween.
                enterText.transform.localScale = Vector3.zero;
                UITween.ShowTween("LockMapButton");
            }
        }

    }

    public void OnClick()
    {
        // Only a second click on a scene that is already selected and unlocked loads the Garage
        // scene. A first click just selects it and refreshes all buttons.
        if (data.isunlcok && Main.Sington().GetUserData().nowScene == data.Key)
        {
            Loading.LoadScene("Garage", "Loading");
        }
        Main.Sington().GetUserData().nowScene = data.Key;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
    }

    public void OnBuy()
    {
        // The dialog is given this gameObject and the name BuyYes, which matches the coin purchase
        // method below.
        InfoWindowsCtrl.AddInfo(gameObject, "Do you wanna unlock this MAP?", "BuyYes", false);
    }

    public void OnBuyByRealMoney()
    {
        Debug.Log(data.paykey);
        // The purchase is billed with the scene's paykey, and BuySucceeded handles the completed
        // purchase.
        SDKManager.Instance().BillItem(this, data.paykey);
    }

    public override void BuySucceeded()
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        LoadData(data.Key);
        MasterAudio.PlaySound("Buy", 1);
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
        SuccessfullyUnlockMap();
    }

    private void BuyYes()
    {
        // The price can be met exactly. For example, 500 coins against a price of 300 leaves 200
        // and unlocks the scene, while 200 coins leads to the shop prompt.
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            data.isunlcok = true;
            Main.Sington().GetUserData().nowScene = data.Key;
            LoadData(data.Key);
            MasterAudio.PlaySound("Buy", 1);
            NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false);
        }
    }

    private void GoShop()
    {
        ChangeScene.StartChange("Shop", 2);
    }
}
