// The host's part: loads the game's scenes as the engine would, runs frames and clicks through
// each job once as a player, printing what the game's code changed.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Register must come before the first load, because LoadScene builds each scene from the builder
// stored under its name.
Scenes.Register();
SceneManager.LoadScene("SceneSelect");
// Engine.Run advances frames for the given seconds, and a short run follows each load.
Engine.Run(0.04f);

// Map finds a button by its data key, which LoadData gets from the button's name; First throws
// when no button matches.
SceneButton harbor = Map("Scene_Harbor"), desert = Map("Scene_Desert"), city = Map("Scene_City");
harbor.OnClick();
Print(1, "map select: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<SceneButton>().Select(b => b.sceneName.text + " " + b.needCoin.text + "/" + b.needMoney.text + (b.lockImage.gameObject.activeSelf ? " locked" : "")))
    + "; selected " + Main.Sington().GetUserData().nowScene + ", view " + UnityEngine.Object.FindObjectOfType<MapViewInfo>().mapName.text
    + ", buy button at " + harbor.buyButton.transform.position);
// Each buy opens the scene's one InfoWindow, and Yes closes it and sends the stored method to the
// stored target.
harbor.OnBuy();
Yes();
Print(2, "map bought with coins: coins " + Coins() + ", " + harbor.data.Key + " unlocked " + harbor.data.isunlcok + ", selected " + Main.Sington().GetUserData().nowScene);
desert.OnBuy();
Yes();
// The text is copied before the next Yes, because that Yes closes the window and the method it
// sends may fill it again.
string window = UnityEngine.Object.FindObjectOfType<InfoWindowsCtrl>().info.text.Replace("\n", " ");
Yes();
Engine.RunFrame();
Print(2, "too few coins for " + desert.data.Key + ": coins " + Coins() + ", window \"" + window + "\", Yes loads " + Scene());
// Reloading builds fresh buttons, so desert is looked up again; the old reference belongs to the
// replaced scene.
SceneManager.LoadScene("SceneSelect");
Engine.Run(0.04f);
desert = Map("Scene_Desert");
desert.OnBuyByRealMoney();
Print(3, "map bought for money: the store answers unpaid, " + desert.data.Key + " unlocked " + desert.data.isunlcok);
Print(4, "ad button shown " + desert.WatchADsReward.gameObject.activeSelf + ", real-money button shown " + desert.buyButton2.activeSelf);
desert.WatchADsReward.OnClick();
Print(4, "map unlocked by an ad: " + desert.data.Key + " unlocked " + desert.data.isunlcok);
// The first click selects City, and the second, on a selected and unlocked map, starts its load.
Map("Scene_City").OnClick();
Map("Scene_City").OnClick();
Engine.RunFrame();
Print(1, "second click on the selected, unlocked City loads " + Scene());

// Loading.Update adds speed × deltaTime with speed 1, so value is near 0.50 after about half a
// second.
Engine.Run(0.5f);
LoadingPos bar = UnityEngine.Object.FindObjectOfType<LoadingPos>();
Print(5, "loading: value " + bar.loadvulae.value.ToString("0.00") + ", bar x " + bar.rectpos.anchoredPosition.x.ToString("0") + ", fill " + bar.schledule.fillAmount.ToString("0.00"));
// The total time passes 1 s, so Update clamps value to 1 and loads Loading.nextScene.
Engine.Run(0.6f);
Print(5, "loading done, scene " + Scene());

Engine.Run(0.1f);
Garage garage = UnityEngine.Object.FindObjectOfType<Garage>();
Print(15, "daily panel shown " + garage.daily.activeSelf + ", coins " + Coins());
Engine.Run(1);
// IsGot compares the stored DailyBonusDate with today's yyyy-MM-dd string, which
// DailyBonusCtrl.Start writes.
Print(15, "a second later: coins " + Coins() + ", claimed today " + DailyBonusCtrl.IsGot());
UnityEngine.Object.FindObjectOfType<CnBtn>().MyOnClick();
Print(15, "CnBtn closes the panel: shown " + garage.daily.activeSelf);
Print(6, "garage: " + garage.cars.Count + " cars, showing " + garage.GetNowCar().Key + ", left " + garage.leftButton.activeSelf + ", right " + garage.rightButton.activeSelf
    + ", speed " + garage.speedLevel.value.ToString("0.00") + "/" + garage.speedMaxLevel.value.ToString("0.00") + ", paints " + garage.paints.list.Count + ", upgrade " + garage.upDateNeedMoney.text);
garage.OnRight();
Print(6, "right: " + garage.GetNowCar().Key + ", locked look " + Tween("CarLock").isShow + ", price " + garage.carNeedMoney.text);
garage.OnRight();
garage.OnRight();
Print(6, "right twice: " + garage.GetNowCar().Key + " (clamped), only for money " + Tween("OnlyMoney").isShow + ", " + GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text);
garage.OnLeft();
garage.BuyCar();
Yes();
Print(7, "car bought with coins: " + garage.GetNowCar().Key + " unlocked " + garage.GetNowCar().isunlcok + ", coins " + Coins());
garage.OnLeft();
garage.OnLeft();
// GameObject.Find returns only active objects, so a non-null result means that hint image is
// shown.
Engine.Run(0.3f);
Print(14, "hints for " + garage.GetNowCar().Key + ": paint " + (GameObject.Find("PaintAvailable") != null) + ", upgrade " + (GameObject.Find("UpgradeAvailable") != null));
garage.OnClickUpdate();
Yes();
Print(8, "car upgraded with coins: level " + garage.GetNowCar().nowLevel + ", coins " + Coins());
garage.OnRealMoneyBuy();
Print(9, "car bought for money: unpaid, level stays " + garage.GetNowCar().nowLevel);
garage.OnFullUpdate();
Print(10, "full upgrade by an ad: level " + garage.GetNowCar().nowLevel + ", upgrade button hidden " + Tween("UpgradeButton").isHide);
// For a locked item, OnClick takes its price from the coins, unlocks it and posts ChangeColor;
// with too few coins it does nothing at all.
ItemBuyButton red = garage.paints.list.Select(i => i.GetComponent<ItemBuyButton>()).First(b => !b.data.isunlcok);
red.OnClick();
// Index 1 needs at least two wheels in the list.
garage.wheels.list[1].GetComponent<ItemBuyButton>().OnClick();
Print(11, "paint " + garage.GetNowCar().nowpaint.Key + " bought and applied, wheel " + garage.GetNowCar().nowwheel.Key + ", coins " + Coins() + ", sound " + MasterAudio.played.Last());
garage.WheelClick();
Print(12, "wheel tab: wheel click image " + Find<Image>("WheelClickImage").enabled + ", paint click image " + Find<Image>("PaintClickImage").enabled + ", wheel banner shown " + Tween("WheelBanner").isShow + ", paint banner hidden " + Tween("PaintBanner").isHide);
garage.UpGradeClick();
Print(12, "upgrade tab: upgrade click image " + Find<Image>("UpGradeClickImage").enabled + ", upgrade banner shown " + Tween("UpgradeBanner").isShow);
garage.Play();
Engine.RunFrame();
Print(13, "play: nowcar " + Main.Sington().GetUserData().nowcar + ", scene " + Scene());
// Reloading the garage on the same day shows whether the panel opens again once today is stored as
// claimed.
SceneManager.LoadScene("Garage");
Engine.Run(0.04f);
Print(15, "garage again: daily panel shown " + UnityEngine.Object.FindObjectOfType<Garage>().daily.activeSelf);
UnityEngine.Object.FindObjectOfType<Garage>().OnBack();
Engine.RunFrame();
Print(13, "back: scene " + Scene());

SceneManager.LoadScene("Level");
Engine.Run(0.2f);
// single is set in Awake, and Start calls MissionInit on every node and then MissionStart on
// nodes[0], the start node.
CarParkGameRule rule = CarParkGameRule.single;
Transform car = rule.userCar.transform;
RandomWeather weather = UnityEngine.Object.FindObjectOfType<RandomWeather>();
Print(18, "weather of level 1: preset " + weather.currweather + ", skybox " + RenderSettings.skybox.name + ", fog " + RenderSettings.fog + ", light " + Find<Light>("Directional light").intensity + ", rain " + weather.weather_rain.activeSelf);
// The ground box is 1 unit tall and centred at y −0.5, so its top lies at y 0, while the sign was
// placed at y 0.6.
Print(19, "ground snap: sign at y " + GameObject.Find("Sign").transform.position.y.ToString("0.00"));
Print(16, "car placed at " + car.position + ", passenger waiting " + UnityEngine.Object.FindObjectOfType<DancePeople>().isWait);
// The pick node stands at x 20, so a car at x 10 is 10 units away, which is inside 15.
car.position = new Vector3(10, 0, 0);
Engine.Run(1.2f);
Print(16, "within 15 units the passenger calls: " + MasterAudio.played.Last());
// At x 20 the car sits at the pick node, inside its PickArea; with the car unrotated, the Spawn at
// (23,0,3) is about 3.2 units from the Door at (22,0,0), about 1.6 s of walking at speed 2.
car.position = new Vector3(20, 0, 0);
Engine.Run(3);
DancePeople passenger = UnityEngine.Object.FindObjectOfType<DancePeople>();
Print(16, "parked: passenger seated on " + passenger.transform.parent.name + ", car control " + rule.userCar.canControl + ", drop-off active " + (GameObject.Find("DropArea") != null));
car.position = new Vector3(60, 0, 0);
Engine.Run(4);
// A destroyed Unity object tests as false, so !passenger is true once the passenger has been
// destroyed.
Print(16, "parked at the drop-off: passenger gone " + !passenger + ", score " + rule.score + ", drop node active " + UnityEngine.Object.FindObjectOfType<ParkCarNode>().isActive);

MusicControl music = UnityEngine.Object.FindObjectOfType<MusicControl>();
RadioUI radio = UnityEngine.Object.FindObjectOfType<RadioUI>();
for (int i = 0; i < 3; i++) music.MusicClickButton();
Print(17, "music: " + music.musicText.text + ", playlist " + MasterAudio.playlist + ", radio " + radio.isPlaying);
music.MusicClickButton();
Print(17, "next press: text \"" + music.musicText.text + "\", playlist " + (MasterAudio.playlist ?? "stopped") + ", radio " + radio.isPlaying);

weather.SetToCurrentWeather();
// Preset 0 has no fog, and preset 1 was built with OpenFog true.
weather.ChangeWeather(0);
Print(18, "changed to preset 0: skybox " + RenderSettings.skybox.name + ", rain " + weather.weather_rain.activeSelf + "; preset 1 stored fog " + weather.weathers[1].OpenFog);

// 40 units/s backward is 40 × 3.6 = 144 km/h, the speed the print reports as capped.
rule.userCar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, -40);
Engine.RunFrame();
Print(20, "reversing at 144 km/h is capped to " + rule.userCar.speed.ToString("0") + " km/h");

UITween panel = Scenes.Tween("Panel", null);
panel.showTargetPosition = new Vector3(100, 0, 0);
panel.showTime = 1;
panel.useTweenOverCall = true;
panel.ShowOverNextIDToPlayer = "Badge";
UITween badge = Scenes.Tween("Badge", null);
badge.tweenType = UITween.UITweenType.uiScale;
badge.showTargetScale = Vector3.one;
Engine.RunFrame();
UITween.ShowTween("Panel");
Engine.Run(0.5f);
// This is half of the 1 s show toward x 100, and the x at that midpoint is captured here.
string half = panel.GetRectTrandform().anchoredPosition.x.ToString("0");
// The run ends at 1.1 s, which is past showTime, so Panel's show has ended.
Engine.Run(0.6f);
Print(21, "UI tween: x " + half + " at 0.5 s, " + panel.GetRectTrandform().anchoredPosition.x.ToString("0") + " at the end; chained Badge scale " + badge.transform.localScale.x.ToString("0.00"));

GameObjectSelector selector = Scenes.BuildSelector();
selector.Select();
// Selector is the name of the root that BuildSelector made, which is the direct parent of Body and
// Glass; Wheel's parent is Wheels.
selector.GetComponent<SelectorNameCondition>().parentKeyWords.Add("Selector");
selector.GetComponent<SelectorNameCondition>().CullResult();
Print(22, "selector: renderers directly under the selector " + string.Join(", ", selector.results.Select(r => r.name)));

static void Print(int job, string text) { Console.WriteLine("job " + job + ": " + text); }
static string Scene() { return SceneManager.GetActiveScene().name; }
static int Coins() { return Main.Sington().GetUserData().money; }
static void Yes() { UnityEngine.Object.FindObjectOfType<InfoWindowsCtrl>().Yes(); }
static SceneButton Map(string key) { return UnityEngine.Object.FindObjectsOfType<SceneButton>().First(b => b.data.Key == key); }
// Find sees only active objects, so the named tween's object must be active.
static UITween Tween(string name) { return GameObject.Find(name).GetComponent<UITween>(); }
static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
