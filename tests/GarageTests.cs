/*
 * Drives the Garage scene as a player would: Open loads it fresh, the tests call the Garage's
 * handlers directly, answer confirm windows through Play.Window, then check money, the current
 * car's data, tweens and the active scene. Play.Load clears PlayerPrefs, so each test starts with
 * 1000 coins and the first car at level 3. Reloading through SceneManager.LoadScene keeps the save
 * instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests
{
    /// <summary>
    /// Runs a second frame after the one Play.Load ends with, before fetching the Garage.
    /// </summary>
    static Garage Open()
    {
        Play.Load("Garage");
        Engine.RunFrame();
        return Play.Find<Garage>();
    }

    [Fact]
    public void BrowsingShowsEachCarClampedAtBothEnds()
    {
        Garage garage = Open();
        Assert.Equal(3, garage.cars.Count);
        Assert.Equal("Bus_Yellow", garage.GetNowCar().Key);
        Assert.True(garage.carShows[0].activeSelf);
        Assert.False(garage.carShows[1].activeSelf);
        Assert.False(garage.leftButton.activeSelf);
        // Expected values are computed inline: (40 + 9) / 70 = 0.7, (40 + 15) / 70 ≈ 0.7857, (20 +
        // 6) / 40 = 0.65 and 1.5 / 2.25 ≈ 0.6667, each checked to four decimals.
        Assert.Equal((40 + 3 * 3) / 70f, garage.speedLevel.value, 4);
        Assert.Equal((40 + 5 * 3) / 70f, garage.speedMaxLevel.value, 4);
        Assert.Equal((20 + 3 * 2) / 40f, garage.handlLevel.value, 4);
        Assert.Equal(1.5f / 2.25f, garage.rewardmultiple.value, 4);
        // 120 matches the upgrade test, where 240 coins pay for exactly two upgrades.
        Assert.Equal("120", garage.upDateNeedMoney.text);
        Assert.Equal(2, garage.paints.list.Count);
        Assert.Equal(109.5f, garage.paints.list[1].GetComponent<RectTransform>().anchoredPosition.x);
        Assert.False(Play.Tween("CarLock").isShow);
        // Left from the first car is clamped, so the index stays 0.
        garage.OnLeft();
        Assert.Equal(0, garage.nowCar);
        garage.OnRight();
        Assert.Equal("Bus_Red", garage.GetNowCar().Key);
        Assert.True(Play.Tween("CarLock").isShow);
        Assert.Equal("400", garage.carNeedMoney.text);
        Assert.True(garage.leftButton.activeSelf);
        garage.OnRight();
        garage.OnRight();
        Assert.Equal("Bus_Gold", garage.GetNowCar().Key);
        Assert.False(garage.rightButton.activeSelf);
        // Bus_Gold shows the OnlyMoney tween with a price string, and its paint plane holds one
        // child against the first car's two paint items.
        Assert.True(Play.Tween("OnlyMoney").isShow);
        Assert.Equal("$2.99", GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text);
        Assert.Equal(1, garage.paints.plane.childCount);
    }

    [Fact]
    public void TheSavedCarIsShown()
    {
        Play.Load("SceneSelect");
        Play.User.nowcar = "Bus_Red";
        // Loading without Play.Load keeps the saved Bus_Red, which the Garage must show instead of
        // the first car.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Garage");
        Engine.Run(0.04f);
        Assert.Equal("Bus_Red", Play.Find<Garage>().GetNowCar().Key);
    }

    [Fact]
    public void CoinsBuyACarAndTooFewOfferTheShop()
    {
        Garage garage = Open();
        garage.OnRight();
        // 400 coins equals Bus_Red's price, so buying empties the balance.
        Play.User.money = 400;
        garage.BuyCar();
        Play.Window.Yes();
        Assert.Equal(0, Play.User.money);
        Assert.True(garage.GetNowCar().isunlcok);
        Assert.True(Play.Tween("CarLock").isHide);
        garage.OnRight();
        garage.OnLeft();
        // Leaving and returning reselects the car, and relocking it repeats the purchase with 0
        // coins.
        garage.GetNowCar().isunlcok = false;
        garage.BuyCar();
        Play.Window.Yes();
        Assert.Equal(0, Play.User.money);
        Assert.False(garage.GetNowCar().isunlcok);
        // The first Yes spent nothing; this one answers the follow-up window, and a frame later
        // the Shop is active.
        Play.Window.Yes();
        Engine.RunFrame();
        Assert.Equal("Shop", Play.Scene);
    }

    [Fact]
    public void CoinUpgradesStopAtLevelFive()
    {
        Garage garage = Open();
        // 240 coins cover two 120-coin upgrades, from level 3 to 4 to 5.
        Play.User.money = 240;
        garage.OnClickUpdate();
        Play.Window.Yes();
        Assert.Equal(4, garage.GetNowCar().nowLevel);
        Assert.Equal(120, Play.User.money);
        Assert.True(Play.Tween("UpgradeButton").isShow);
        garage.OnClickUpdate();
        Play.Window.Yes();
        Assert.Equal(5, garage.GetNowCar().nowLevel);
        Assert.Equal(0, Play.User.money);
        Assert.True(Play.Tween("UpgradeButton").isHide);
        // One coin short of 120, with the level set back below the cap, so only the balance blocks
        // the upgrade.
        Play.User.money = 119;
        garage.GetNowCar().nowLevel = 4;
        garage.OnClickUpdate();
        Play.Window.Yes();
        Assert.Equal(4, garage.GetNowCar().nowLevel);
        Assert.Equal(119, Play.User.money);
        Assert.StartsWith("Not enough cash!", Play.Window.info.text);
    }

    [Fact]
    public void RealMoneyBuysALockedCarOrFullyUpgradesAnUnlockedOne()
    {
        Garage garage = Open();
        // Play.Load reset Store.answerPaid to false, so this first call leaves the level at 3.
        garage.OnRealMoneyBuy();
        Assert.Equal(3, garage.GetNowCar().nowLevel);
        Store.answerPaid = true;
        garage.OnRealMoneyBuy();
        Assert.Equal(5, garage.GetNowCar().nowLevel);
        Assert.Equal("upgrade", MasterAudio.played[MasterAudio.played.Count - 1]);
        garage.OnRight();
        // On the locked Bus_Red a paid answer unlocks the car at level 0 and spends no coins.
        garage.OnRealMoneyBuy();
        Assert.True(garage.GetNowCar().isunlcok);
        Assert.Equal(0, garage.GetNowCar().nowLevel);
        Assert.Equal(1000, Play.User.money);
    }

    [Fact]
    public void AWatchedAdRaisesTheLevelByOne()
    {
        Garage garage = Open();
        garage.OnFullUpdate();
        Assert.Equal(4, garage.GetNowCar().nowLevel);
    }

    [Fact]
    public void ItemsApplyToTheCurrentCarAndLockedOnesCostCoins()
    {
        Garage garage = Open();
        ItemBuyButton red = garage.paints.list[1].GetComponent<ItemBuyButton>();
        Assert.True(red.lockImage.activeSelf);
        // 49 is one short of the 50-coin price, shown by the later purchase leaving 0; nothing is
        // unlocked or applied.
        Play.User.money = 49;
        red.OnClick();
        Assert.False(red.data.isunlcok);
        Assert.Equal("Paint_White", garage.GetNowCar().nowpaint.Key);
        Play.User.money = 50;
        red.OnClick();
        Assert.Equal(0, Play.User.money);
        Assert.True(red.data.isunlcok);
        Assert.False(red.lockImage.activeSelf);
        Assert.Equal("Paint_Red", garage.GetNowCar().nowpaint.Key);
        Assert.Equal("Paint", MasterAudio.played[MasterAudio.played.Count - 1]);
        // With the balance now 0, the first wheel and board items still apply on one click.
        garage.wheels.list[0].GetComponent<ItemBuyButton>().OnClick();
        Assert.Equal("Wheel_Basic", garage.GetNowCar().nowwheel.Key);
        garage.borads.list[0].GetComponent<ItemBuyButton>().OnClick();
        Assert.Equal("Board_Basic", garage.GetNowCar().nowborad.Key);
        Assert.Equal("WheelUpdate", MasterAudio.played[MasterAudio.played.Count - 1]);
    }

    [Fact]
    public void OneTabIsOnAtATime()
    {
        Garage garage = Open();
        // Each tab click enables its own ClickImage, disables the previous tab's, swaps the banner
        // tweens and disables a second image tied to the chosen tab.
        Image paint = GameObject.Find("PaintClickImage").GetComponent<Image>(), wheel = GameObject.Find("WheelClickImage").GetComponent<Image>();
        Assert.True(paint.enabled);
        Assert.True(Play.Tween("PaintBanner").isShow);
        garage.WheelClick();
        Assert.False(paint.enabled);
        Assert.True(wheel.enabled);
        Assert.False(GameObject.Find("wheelImage").GetComponent<Image>().enabled);
        Assert.True(Play.Tween("WheelBanner").isShow);
        Assert.True(Play.Tween("PaintBanner").isHide);
        garage.UpGradeClick();
        Assert.False(wheel.enabled);
        Assert.True(GameObject.Find("UpGradeClickImage").GetComponent<Image>().enabled);
        Assert.False(GameObject.Find("UpGradeHit").GetComponent<Image>().enabled);
        Assert.True(Play.Tween("WheelBanner").isHide);
    }

    [Fact]
    public void PlaySavesTheCarAndBackReturnsToTheMaps()
    {
        Garage garage = Open();
        garage.OnRight();
        garage.Play();
        Engine.RunFrame();
        Assert.Equal("Bus_Red", Play.User.nowcar);
        Assert.Equal("LevelSelect", Play.Scene);
        Open().OnBack();
        Engine.RunFrame();
        Assert.Equal("SceneSelect", Play.Scene);
    }

    [Fact]
    public void HintsShowWhatTheCoinsCover()
    {
        Garage garage = Open();
        Engine.RunFrame();
        Assert.True(Play.Shown("PaintAvailable"));
        Assert.True(Play.Shown("TyreAvailable"));
        Assert.True(Play.Shown("UpgradeAvailable"));
        Play.User.money = 50;
        // After 0.3 seconds the hints reflect the new balance: 50 coins keeps only the paint hint,
        // matching the 50-coin paint price.
        Engine.Run(0.3f);
        Assert.True(Play.Shown("PaintAvailable"));
        Assert.False(Play.Shown("TyreAvailable"));
        Assert.False(Play.Shown("UpgradeAvailable"));
        Play.User.money = 1000;
        // On the locked Bus_Red even 1000 coins shows no paint or upgrade hint.
        garage.OnRight();
        Engine.Run(0.3f);
        Assert.False(Play.Shown("PaintAvailable"));
        Assert.False(Play.Shown("UpgradeAvailable"));
    }

    [Fact]
    public void TheDailyBonusPaysOnceADay()
    {
        Garage garage = Open();
        DailyBonusCtrl daily = garage.daily.GetComponent<DailyBonusCtrl>();
        Assert.True(garage.daily.activeSelf);
        Assert.True(daily.days[0].ToDayImage.enabled);
        Assert.Equal(1000, Play.User.money);
        // 1.1 seconds after opening, day 0 has paid 50 coins, is marked collected and IsGot
        // reports it.
        Engine.Run(1.1f);
        Assert.Equal(1050, Play.User.money);
        Assert.True(daily.days[0].hasImage.enabled);
        Assert.True(DailyBonusCtrl.IsGot());
        Play.Find<CnBtn>().MyOnClick();
        Assert.False(garage.daily.activeSelf);
        // A same-day reload keeps the save, so the panel stays hidden and nothing more is paid.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Garage");
        Engine.Run(1.1f);
        Assert.False(Play.Find<Garage>().daily.activeSelf);
        Assert.Equal(1050, Play.User.money);
        // Backdating the stored date by one day in yyyy-MM-dd form makes the next load pay day 1,
        // 100 coins, taking 1050 to 1150.
        PlayerPrefs.SetString("DailyBonusDate", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
        UnityEngine.SceneManagement.SceneManager.LoadScene("Garage");
        Engine.Run(1.1f);
        daily = Play.Find<Garage>().daily.GetComponent<DailyBonusCtrl>();
        Assert.True(daily.days[0].hasImage.enabled);
        Assert.True(daily.days[1].ToDayImage.enabled);
        Assert.Equal(1150, Play.User.money);
    }
}
