/*
 * Exercises the map select scene through Play.Map, covering selection, coin, real-money and ad
 * unlocks and the loading screen. After Play.Load the user holds 1000 coins with Scene_City
 * selected and unlocked and Scene_Harbor locked.
 */
using UnityEngine;
using Xunit;

public class MapSelectTests
{
    [Fact]
    public void FirstClickSelectsASecondOnAnUnlockedMapLoadsTheGarage()
    {
        Play.Load("SceneSelect");
        SceneButton harbor = Play.Map("Scene_Harbor"), city = Play.Map("Scene_City");
        Assert.Equal("HARBOR", harbor.sceneName.text);
        Assert.Equal("300", harbor.needCoin.text);
        Assert.Equal("$1.99", harbor.needMoney.text);
        Assert.True(harbor.lockImage.gameObject.activeSelf);
        Assert.Equal(0.5f, harbor.view.color.a);
        Assert.False(city.lockImage.gameObject.activeSelf);
        // Clicking a locked map never loads it: it becomes nowScene, fills the MapViewInfo panel
        // and moves both buy buttons to the BuyPosition markers, while the other map's button is
        // parked at y = -100000.
        harbor.OnClick();
        harbor.OnClick();
        Engine.RunFrame();
        Assert.Equal("SceneSelect", Play.Scene);
        Assert.Equal("Scene_Harbor", Play.User.nowScene);
        Assert.Equal("HARBOR", Play.Find<MapViewInfo>().mapName.text);
        Assert.True(Play.Find<MapViewInfo>().lockImage.activeSelf);
        Assert.Equal(GameObject.Find("BuyPosition1").transform.position, harbor.buyButton.transform.position);
        Assert.Equal(GameObject.Find("BuyPosition2").transform.position, harbor.buyButton2.transform.position);
        Assert.Equal(-100000, city.buyButton.transform.position.y);
        // On the unlocked city the first click only selects, and the second loads the Garage
        // within 1.1 seconds.
        city.OnClick();
        Engine.RunFrame();
        Assert.Equal("SceneSelect", Play.Scene);
        city.OnClick();
        Engine.Run(1.1f);
        Assert.Equal("Garage", Play.Scene);
    }

    [Fact]
    public void CoinsBuyAMapAndTooFewOfferTheShop()
    {
        Play.Load("SceneSelect");
        SceneButton harbor = Play.Map("Scene_Harbor"), desert = Play.Map("Scene_Desert");
        harbor.OnBuy();
        Play.Window.No();
        Assert.False(harbor.data.isunlcok);
        harbor.OnBuy();
        Play.Window.Yes();
        // 1000 minus the 300-coin price leaves 700.
        Assert.Equal(700, Play.User.money);
        Assert.True(harbor.data.isunlcok);
        Assert.False(harbor.lockImage.gameObject.activeSelf);
        Assert.Equal("Scene_Harbor", Play.User.nowScene);
        desert.OnBuy();
        Play.Window.Yes();
        // Desert costs more than the 700 left, so nothing is spent; the second Yes answers the
        // shortage window and opens the Shop.
        Assert.Equal(700, Play.User.money);
        Assert.False(desert.data.isunlcok);
        Assert.StartsWith("Not enough cash!", Play.Window.info.text);
        Play.Window.Yes();
        Engine.RunFrame();
        Assert.Equal("Shop", Play.Scene);
    }

    [Fact]
    public void AnEqualBalanceBuysAMap()
    {
        Play.Load("SceneSelect");
        // A balance equal to the price is enough, leaving exactly 0.
        Play.User.money = 300;
        Play.Map("Scene_Harbor").OnBuy();
        Play.Window.Yes();
        Assert.Equal(0, Play.User.money);
        Assert.True(Play.Map("Scene_Harbor").data.isunlcok);
    }

    [Fact]
    public void RealMoneyUnlocksAMapOnlyWhenTheStorePays()
    {
        Play.Load("SceneSelect");
        SceneButton harbor = Play.Map("Scene_Harbor");
        // Without a paid answer nothing unlocks and Scene_City stays selected; with one, the map
        // unlocks and is selected with coins untouched.
        harbor.OnBuyByRealMoney();
        Assert.False(harbor.data.isunlcok);
        Assert.Equal("Scene_City", Play.User.nowScene);
        Store.answerPaid = true;
        harbor.OnBuyByRealMoney();
        Assert.True(harbor.data.isunlcok);
        Assert.Equal("Scene_Harbor", Play.User.nowScene);
        Assert.Equal(1000, Play.User.money);
    }

    [Fact]
    public void AWatchedAdUnlocksTheAdMap()
    {
        Play.Load("SceneSelect");
        SceneButton desert = Play.Map("Scene_Desert"), harbor = Play.Map("Scene_Harbor");
        Assert.True(desert.WatchADsReward.gameObject.activeSelf);
        Assert.False(desert.buyButton2.activeSelf);
        Assert.False(harbor.WatchADsReward.gameObject.activeSelf);
        Assert.True(harbor.buyButton2.activeSelf);
        // Only the ad map shows the ad button in place of the second buy button; clicking it
        // unlocks, selects and hides it.
        desert.WatchADsReward.OnClick();
        Assert.True(desert.data.isunlcok);
        Assert.Equal("Scene_Desert", Play.User.nowScene);
        Assert.False(desert.WatchADsReward.gameObject.activeSelf);
    }

    [Fact]
    public void LoadingFillsTheBarThenLoadsTheScene()
    {
        Play.Load("SceneSelect");
        Loading.LoadScene("Garage", "Loading");
        Engine.RunFrame();
        Assert.Equal("Loading", Play.Scene);
        Engine.Run(0.5f);
        LoadingPos bar = Play.Find<LoadingPos>();
        // After 0.5 of the 1.1 seconds the bar is about half full, and its marker sits at -200 +
        // 400 × fill, so a fill of 0.5 puts it at x = 0.
        Assert.InRange(bar.loadvulae.value, 0.45f, 0.55f);
        Assert.InRange(bar.schledule.fillAmount, 0.4f, 0.55f);
        Assert.Equal(-200 + 400 * bar.schledule.fillAmount, bar.rectpos.anchoredPosition.x, 3);
        Engine.Run(0.6f);
        Assert.Equal("Garage", Play.Scene);
    }
}
