/*
 * Drives the vehicle selection screen. It builds one display model per car record, shows only the
 * selected one, and redraws the lock overlay, part lists, upgrade controls and stat bars for it.
 * The selection is an index that lines up with both cars and carShows, because Start fills the two
 * lists in the same order. Every action that changes a car (buying, upgrading, picking a part)
 * writes into that car's data record and then calls FreashPage or posts a notification.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class Garage : SDKComponent {
    /// <summary>
    /// Index of the selected car in both cars and carShows; OnLeft and OnRight keep it between 0
    /// and cars.Count - 1.
    /// </summary>
    public int nowCar;

    public Transform busSpace;
    public Transform ccamera;
    public GameObject rightButton, leftButton;
    public Text carNeedMoney;
    public List<GDECarData> cars = new List<GDECarData>();
    public List<GameObject> carShows = new List<GameObject>();
    public ItemListCtrl paints, wheels, borads;
    public Slider speedLevel, speedMaxLevel, handlLevel, handlMaxLevel, rewardmultiple;
    public Text upDateNeedMoney, fullDateNeedMoney;
    /// <summary>
    /// True while the CarLock panel is shown, so FreashPage plays its show or hide tween only when
    /// the lock state changes between cars.
    /// </summary>
    bool isnowPageLock;
    public GameObject daily;
    private GameObject WheelBtn;
    private GameObject PaintBtn;
    private GameObject UpGradeBtn;
    private GameObject WheelClickImage;
    private GameObject PaintClickImage;
    private GameObject UpGradeClickImage;
    private GameObject Wheelhit;
    private GameObject PaintHit;
    private GameObject UpGradeHit;
    void Start () {
        WheelBtn = GameObject.Find("wheelImage");
        PaintBtn = GameObject.Find("PaintImage");
        UpGradeBtn = GameObject.Find("UpGradeImage");
        WheelClickImage = GameObject.Find("WheelClickImage");
        PaintClickImage = GameObject.Find("PaintClickImage");
        UpGradeClickImage = GameObject.Find("UpGradeClickImage");
        Wheelhit = GameObject.Find("Wheelhit");
        PaintHit = GameObject.Find("PaintHit");
        UpGradeHit = GameObject.Find("UpGradeHit");

        PaintBtn.GetComponent<Image>().enabled = false;
        WheelBtn.GetComponent<Image>().enabled = true;
        UpGradeBtn.GetComponent<Image>().enabled = true;

        // Each key from the Car schema becomes one entry in cars, and this order sets the paging
        // order.
        List<string> keys = Main.Sington().GetKeysBySchema("Car");

        for (int i = 0; i < keys.Count; i++) {
            GDECarData data;
            GDEDataManager.DataDictionary.TryGetCustom(keys[i], out data);
            cars.Add(data);
        }

        for (int i = 0; i < cars.Count; i++) {
            // The display prefab is loaded from Resources under ShowBus by the record's toshow
            // value. Parenting with false keeps the prefab's local transform relative to busSpace.
            GameObject cloneCar = Instantiate(Resources.Load("ShowBus/" + cars[i].toshow)) as GameObject;
            cloneCar.transform.SetParent(busSpace, false);
            carShows.Add(cloneCar);

            // Restores the saved selection; if no key matches, nowCar keeps its starting value.
            if (cars[i].Key == Main.Sington().GetUserData().nowcar)
                nowCar = i;
        }
        // Must come after both lists are filled, since FreashPage indexes cars and carShows by
        // nowCar.
        FreashPage();

        PaintClick();

        // Each registered name matches a handler method of the same name in this class, so
        // renaming one side means renaming the other.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
        NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");

        if (!DailyBonusCtrl.IsGot()) {
            daily.SetActive(true);
        }
    }
    /// <summary>
    /// Starts a paid purchase with the current car's buycarkeykey; success comes back through
    /// BuySucceeded.
    /// </summary>
    public void OnRealMoneyBuy() {
        SDKManager.Instance().BillItem(this, GetNowCar().buycarkeykey);
    }

    /// <summary>
    /// One callback serves two purchases: a locked car gets unlocked, while an unlocked one jumps
    /// to level 5, the level FreashPage treats as fully upgraded.
    /// </summary>
    public override void BuySucceeded() {
        if (!GetNowCar().isunlcok) {
            GetNowCar().isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        } else {
            cars[nowCar].nowLevel = 5;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        }
    }

    public void Play() {
        // Saves the chosen car key so Start selects this car again the next time the scene opens.
        Main.Sington().GetUserData().nowcar = GetNowCar().Key;
        ChangeScene.StartChange("LevelSelect");
    }

    /// <summary>
    /// The sender is the ItemBuyButton that posted the event, and its data becomes the current
    /// paint. FreashPartyBusSurface asks listeners to redraw the model; ChangeWheel and ChangeBoard
    /// follow the same pattern.
    /// </summary>
    void ChangeColor(NotificationCenter.Notification note) {
        GetNowCar().nowpaint = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("Paint");
    }

    void ChangeWheel(NotificationCenter.Notification note) {
        GetNowCar().nowwheel = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    void ChangeBoard(NotificationCenter.Notification note)
    {
        GetNowCar().nowborad = ((ItemBuyButton)note.sender).data;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPartyBusSurface");
        MasterAudio.PlaySound("WheelUpdate");
    }

    public GDECarData GetNowCar() {
        return cars[nowCar];
    }

    public void OnBack() {
        ChangeScene.StartChange("SceneSelect");
    }

    /// <summary>
    /// Redraws the whole page for cars[nowCar]; every change to the selection or to that car's
    /// record calls it.
    /// </summary>
    void FreashPage() {
        // Arrows hide at the ends of the list; with three cars, the left arrow hides at index 0
        // and the right arrow at index 2.
        if (nowCar == 0)
            leftButton.SetActive(false);
        else
            leftButton.SetActive(true);

        if (nowCar == cars.Count - 1)
            rightButton.SetActive(false);
        else
            rightButton.SetActive(true);

        for (int i = 0; i < carShows.Count; i++) {
            carShows[i].gameObject.SetActive(false);
        }
        carShows[nowCar].gameObject.SetActive(true);

        if (cars[nowCar].isunlcok) { 
            if (isnowPageLock) {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }
        } else { 
            if (!isnowPageLock) {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
            // A locked car also posts ResetCamera, on every refresh while it stays locked.
            NotificationCenter.DefaultCenter.PostNotification(this, "ResetCamera");
        }

        // Part lists are rebuilt from scratch for the selected car through ItemListCtrl.CreatList.
        paints.CreatList(cars[nowCar].paint_list);
        wheels.CreatList(cars[nowCar].wheel_list);
        borads.CreatList(cars[nowCar].borad_list);

        upDateNeedMoney.text = "" + cars[nowCar].upDateMoney;
        fullDateNeedMoney.text = "$0.99";
        // Level 5 is the top level, so the upgrade button hides from there on.
        if (cars[nowCar].nowLevel >= 5) {
            UITween.HideTween("UpgradeButton");
        } else {
            UITween.ShowTween("UpgradeButton");
        }
        
        // Stats grow linearly with level. With speed 30, speedAdd 4 and level 2, speed is 38 and
        // the bar shows 38/70 ≈ 0.54, against a level-5 maximum of 50, or ≈ 0.71.
        float speed = cars[nowCar].speed + cars[nowCar].nowLevel * cars[nowCar].speedAdd;
        float speedMax = cars[nowCar].speed + 5 * cars[nowCar].speedAdd;
        float handl = cars[nowCar].handl + cars[nowCar].nowLevel * cars[nowCar].handlAdd;
        float handlMax = cars[nowCar].handl + 5 * cars[nowCar].handlAdd;

        // Fixed divisors map each stat onto its slider value: 2.25 for the reward multiple, 70 for
        // speed, 40 for handling.
        rewardmultiple.value = cars[nowCar].rewardmultiple / 2.25f;
        speedLevel.value = speed / 70;
        speedMaxLevel.value = speedMax / 70;
        handlLevel.value = handl / 40;
        handlMaxLevel.value = handlMax / 40;
        carNeedMoney.text = "" + cars[nowCar].money;
        // The real-money price label is found by object name on each refresh.
        GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text = "$" + GetNowCar().buycarneedrealmoney;

        // OnlyMoney is shown when the car's money price is 0 and hidden otherwise.
        if (cars[nowCar].money == 0) {
            UITween.ShowTween("OnlyMoney");
        } else {
            UITween.HideTween("OnlyMoney");
        }
    }
    /// <summary>
    /// Logs the full-upgrade key, then requests a reward ad; completion is handled in
    /// OnRewardAdCompleted.
    /// </summary>
    public void OnFullUpdate() {
        Debug.Log(GetNowCar().fullUpdatekey);
        SDKManager.Instance().WatchRewardAd(this);
    }

    /// <summary>
    /// Each completed ad raises the selected car by one level and redraws the page.
    /// </summary>
    public override void OnRewardAdCompleted() {
        cars[nowCar].nowLevel++;
        FreashPage();
        MasterAudio.PlaySound("upgrade");
    }

    /// <summary>
    /// The last argument matches UpgradeYes below, the step that runs when the player agrees.
    /// </summary>
    public void OnClickUpdate() {
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna upgrade this vehicle?", "UpgradeYes");
    }

    /// <summary>
    /// Spends upDateMoney only when the user has at least that much. Otherwise it opens a second
    /// dialog whose last argument matches GoShop.
    /// </summary>
    void UpgradeYes() {
        if (Main.Sington().GetUserData().money >= cars[nowCar].upDateMoney) {
            Main.Sington().GetUserData().money -= cars[nowCar].upDateMoney;
            cars[nowCar].nowLevel++;
            FreashPage();
            MasterAudio.PlaySound("upgrade");
        } else {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
        }
    }

    public void BuyCar() {
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this vehicle?", "BuyCarYes");
    }

    /// <summary>
    /// Same check as UpgradeYes, but against the car's money price, and it unlocks the car on
    /// success.
    /// </summary>
    void BuyCarYes() {
        if (Main.Sington().GetUserData().money >= cars[nowCar].money) {
            Main.Sington().GetUserData().money -= cars[nowCar].money;
            cars[nowCar].isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        } else {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
        }
    }

    void GoShop() {
        ChangeScene.StartChange("Shop");
    }

    public void OnLeft() {
        // Clamped at 0, so an extra press on the first car just redraws it.
        nowCar--;
        if (nowCar < 0)
            nowCar = 0;
        FreashPage();
    }
    
    public void OnRight() {
        // Steps back once the index passes the last car, keeping nowCar at cars.Count - 1.
        nowCar++;
        if (nowCar == cars.Count)
            nowCar--;
        FreashPage();
    }

    /// <summary>
    /// Each of the three tab methods shows its own banner and hides the other two. It also turns
    /// off the chosen tab's button and hit images and turns on its click image, with the reverse
    /// for the other two tabs.
    /// </summary>
    public void PaintClick()
    {

        UITween.SetTweenHide("WheelBanner");
        UITween.SetTweenHide("UpgradeBanner");
        UITween.ShowTween("PaintBanner");
        PaintBtn.GetComponent<Image>().enabled = false;
        WheelBtn.GetComponent<Image>().enabled = true;
        UpGradeBtn.GetComponent<Image>().enabled = true;

        WheelClickImage.GetComponent<Image>().enabled = false;
        PaintClickImage.GetComponent<Image>().enabled = true;
        UpGradeClickImage.GetComponent<Image>().enabled = false;

        Wheelhit.GetComponent<Image>().enabled = true;
        PaintHit.GetComponent<Image>().enabled = false;
        UpGradeHit.GetComponent<Image>().enabled = true;
    }

    public void WheelClick()
    {
        UITween.SetTweenHide("PaintBanner");
        UITween.SetTweenHide("UpgradeBanner");
        UITween.ShowTween("WheelBanner");
        PaintBtn.GetComponent<Image>().enabled = true;
        WheelBtn.GetComponent<Image>().enabled = false;
        UpGradeBtn.GetComponent<Image>().enabled = true;

        WheelClickImage.GetComponent<Image>().enabled = true;
        PaintClickImage.GetComponent<Image>().enabled = false;
        UpGradeClickImage.GetComponent<Image>().enabled = false;

        Wheelhit.GetComponent<Image>().enabled = false;
        PaintHit.GetComponent<Image>().enabled = true;
        UpGradeHit.GetComponent<Image>().enabled = true;
    }

    public void UpGradeClick()
    {
        UITween.SetTweenHide("PaintBanner");
        UITween.SetTweenHide("WheelBanner");
        UITween.ShowTween("UpgradeBanner");
        PaintBtn.GetComponent<Image>().enabled = true;
        WheelBtn.GetComponent<Image>().enabled = true;
        UpGradeBtn.GetComponent<Image>().enabled = false;

        WheelClickImage.GetComponent<Image>().enabled = false;
        PaintClickImage.GetComponent<Image>().enabled = false;
        UpGradeClickImage.GetComponent<Image>().enabled = true;

        Wheelhit.GetComponent<Image>().enabled = true;
        PaintHit.GetComponent<Image>().enabled = true;
        UpGradeHit.GetComponent<Image>().enabled = false;
    }
}
