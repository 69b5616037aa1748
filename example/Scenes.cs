// The scenes, built in code as the engine would load them from its scene files.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's object tree in code and wires the components' fields; Register hands the
/// builders to SceneManager, and the host also calls Tween and BuildSelector directly.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // LoadScene finds its builder by this exact name, so each key here and the name passed to
        // a load call must match.
        SceneManager.builders["SceneSelect"] = BuildSceneSelect;
        SceneManager.builders["Loading"] = BuildLoading;
        SceneManager.builders["Garage"] = BuildGarage;
        SceneManager.builders["Level"] = BuildLevel;
    }

    // Everything is built under an inactive root; activating it wakes the scene, as a load does.
    static Transform Root(string name)
    {
        GameObject root = new GameObject(name, typeof(RectTransform));
        // Fields are wired while the root is inactive, so when it is activated at the end, the
        // components wake with every reference already set.
        root.SetActive(false);
        return root.transform;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        // With worldPositionStays false the local values are kept, and with a null parent the
        // object stays a root.
        go.transform.SetParent(parent, false);
        // Every object is made with a RectTransform, so Add<RectTransform> and Add<Transform>
        // return that component instead of adding a second one; other types are added.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static UITween Tween(string name, Transform parent)
    {
        UITween tween = Add<UITween>(name, parent);
        // tweenName equals the object name, so a tween can be addressed by the name it was created
        // with.
        tween.tweenName = name;
        // Every tween made here has its hide point 1000 units below.
        tween.hidePosition = new Vector3(0, -1000, 0);
        return tween;
    }

    static Transform Point(string name, Transform parent, Vector3 position)
    {
        // Transform comes back as the object's RectTransform, which is then placed relative to its
        // parent.
        Transform point = Add<Transform>(name, parent);
        point.localPosition = position;
        return point;
    }

    static void Window(Transform root)
    {
        // InfoWindowsCtrl.AddInfo finds the controller with FindObjectOfType, so each scene builds
        // only one; the window child starts inactive until AddInfo shows it and Yes or No hides
        // it.
        InfoWindowsCtrl ctrl = Add<InfoWindowsCtrl>("InfoWindow", root);
        ctrl.window = Add<RectTransform>("Window", ctrl.transform).gameObject;
        ctrl.info = Add<Text>("Info", ctrl.window.transform);
        ctrl.window.SetActive(false);
    }

    static void BuildSceneSelect()
    {
        Transform root = Root("SceneSelect");
        Add<RectTransform>("BuyPosition1", root).position = new Vector3(-100, -300, 0);
        Add<RectTransform>("BuyPosition2", root).position = new Vector3(100, -300, 0);
        MapViewInfo info = Add<MapViewInfo>("MapViewInfo", root);
        info.view = Add<Image>("View", info.transform);
        info.mapName = Add<Text>("Name", info.transform);
        info.lockImage = Add<Image>("Lock", info.transform).gameObject;
        Tween("LockMapButton", root);
        Window(root);
        List<SceneButton> buttons = new List<SceneButton>();
        // One button is made per SceneData key and named by that key, and the name is what
        // LoadData receives once the scene is active.
        foreach (string key in Main.Sington().GetKeysBySchema("SceneData"))
        {
            SceneButton button = Add<SceneButton>(key, root);
            button.sceneName = Add<Text>("Name", button.transform);
            button.needCoin = Add<Text>("Coin", button.transform);
            button.needMoney = Add<Text>("Money", button.transform);
            button.view = Add<Image>("View", button.transform);
            button.lockImage = Add<Image>("Lock", button.transform);
            button.outLine = Add<Image>("OutLine", button.transform);
            button.enterText = Add<Image>("Enter", button.transform);
            button.buyButton = Add<RectTransform>(key + "Buy", button.transform).gameObject;
            button.buyButton2 = Add<RectTransform>(key + "BuyReal", button.transform).gameObject;
            button.WatchADsReward = Add<RewardWatchAdButton>(key + "WatchAd", button.transform);
            buttons.Add(button);
        }
        // LoadData runs only after activation, so each button has woken with its child references
        // set before it is filled.
        root.gameObject.SetActive(true);
        foreach (SceneButton button in buttons)
            button.LoadData(button.name);
    }

    static void BuildLoading()
    {
        Transform root = Root("Loading");
        LoadingPos bar = Add<LoadingPos>("Bar", root);
        // bar.loadvulae points at the sibling Loading component, whose Update advances value.
        bar.loadvulae = Add<Loading>("Loading", root);
        bar.MinPos = -200;
        bar.MaxPos = 200;
        bar.schledule = Add<Image>("Fill", bar.transform);
        bar.rectpos = Add<RectTransform>("Handle", bar.transform);
        // Activation starts Loading.Update, which raises value each frame and loads
        // Loading.nextScene when value reaches 1.
        root.gameObject.SetActive(true);
    }

    static ItemListCtrl ItemList(string name, string notice, Transform root)
    {
        ItemListCtrl list = Add<ItemListCtrl>(name, root);
        list.plane = Add<RectTransform>("Plane", list.transform);
        ItemBuyButton item = Add<ItemBuyButton>("Item", list.transform);
        item.notice = notice;
        item.price = Add<Text>("Price", item.transform);
        item.lockImage = Add<Image>("Lock", item.transform).gameObject;
        // copyobj is the single template item, and its notice is the name that
        // ItemBuyButton.OnClick posts.
        list.copyobj = item.gameObject;
        return list;
    }

    static GameObject Daily(Transform root)
    {
        DailyBonusCtrl daily = Add<DailyBonusCtrl>("Daily", root);
        // The panel starts inactive, so DailyBonusCtrl.Start, which marks and records the day,
        // waits until the panel is shown.
        daily.gameObject.SetActive(false);
        daily.days = new DayItem[7];
        for (int i = 0; i < daily.days.Length; i++)
        {
            DayItem day = Add<DayItem>("Day" + (i + 1), daily.transform);
            day.gameObject.AddComponent<Animator>();
            // Day i+1 is worth 50 × (i+1) coins, from Day1 at 50 to Day7 at 350. Start takes the
            // stored count mod 7, so a count of 9 marks Day1 and Day2 as got, animates Day3 (worth
            // 150) and stores 3.
            day.coins = 50 * (i + 1);
            day.day = Add<Text>("Day", day.transform);
            day.ToDayImage = Add<Image>("Today", day.transform);
            day.image = Add<Image>("Coin", day.transform);
            day.money = Add<Text>("Money", day.transform);
            day.hasImage = Add<Image>("Got", day.transform);
            daily.days[i] = day;
        }
        // The close button names the Daily view through m_ViewState.
        Add<CnBtn>("Close", daily.transform).m_ViewState = "Daily";
        return daily.gameObject;
    }

    static void BuildGarage()
    {
        Transform root = Root("Garage");
        Garage garage = Add<Garage>("Garage", root);
        garage.busSpace = Add<RectTransform>("BusSpace", root);
        garage.ccamera = Add<RectTransform>("Camera", root);
        garage.leftButton = Add<RectTransform>("Left", root).gameObject;
        garage.rightButton = Add<RectTransform>("Right", root).gameObject;
        garage.carNeedMoney = Add<Text>("CarNeedMoney", root);
        garage.upDateNeedMoney = Add<Text>("UpdateNeedMoney", root);
        garage.fullDateNeedMoney = Add<Text>("FullUpdateNeedMoney", root);
        // This text is not assigned to a Garage field; the host reads it by name with
        // GameObject.Find.
        Add<Text>("CarNeedRealMoneyText", root);
        // The three lists are built the same way and differ only in the notice their items post:
        // ChangeColor, ChangeWheel or ChangeBoard.
        garage.paints = ItemList("Paints", "ChangeColor", root);
        garage.wheels = ItemList("Wheels", "ChangeWheel", root);
        garage.borads = ItemList("Boards", "ChangeBoard", root);
        garage.speedLevel = Add<Slider>("Speed", root);
        garage.speedMaxLevel = Add<Slider>("SpeedMax", root);
        garage.handlLevel = Add<Slider>("Handling", root);
        garage.handlMaxLevel = Add<Slider>("HandlingMax", root);
        garage.rewardmultiple = Add<Slider>("Reward", root);
        // These images and tweens are known only by name, and the host finds several with
        // GameObject.Find, so the names must stay as they are.
        foreach (string name in new[] { "wheelImage", "PaintImage", "UpGradeImage", "WheelClickImage", "PaintClickImage", "UpGradeClickImage", "Wheelhit", "PaintHit", "UpGradeHit" })
            Add<Image>(name, root);
        foreach (string name in new[] { "CarLock", "UpgradeButton", "OnlyMoney", "PaintBanner", "WheelBanner", "UpgradeBanner" })
            Tween(name, root);
        GarageUnlockCheck check = Add<GarageUnlockCheck>("UnlockCheck", root);
        // The three hint images are what the host finds by name to see which hints are on.
        check.targetGarage = garage;
        check.paintUnlockAvailable = Add<Image>("PaintAvailable", root).gameObject;
        check.tyreUnlockAvailable = Add<Image>("TyreAvailable", root).gameObject;
        check.upgradeAvailable = Add<Image>("UpgradeAvailable", root).gameObject;
        garage.daily = Daily(root);
        // The garage's coin purchases are confirmed through this window, as the host's Yes calls
        // show.
        Window(root);
        root.gameObject.SetActive(true);
    }

    static ParkArea Area(string name, Transform node)
    {
        ParkArea area = Add<ParkArea>(name, node);
        // A 4 × 4 × 6 trigger box sits on the area's own object, centred on its node.
        Collider box = area.gameObject.AddComponent<Collider>();
        box.isTrigger = true;
        box.size = new Vector3(4, 4, 6);
        return area;
    }

    static void BuildLevel()
    {
        Transform root = Root("Level");
        Add<Light>("Directional light", root);
        RandomWeather weather = Add<RandomWeather>("Weather", root);
        weather.isRandom = false;
        weather.weather_rain = Add<ParticleSystem>("Rain", root).gameObject;
        weather.weathers.Add(new Weather { weathertype = WeatherType.普通, useskybox = "Sunny" });
        // Preset 0 sets only its Sunny skybox, while preset 1 adds fog, skylight 0.5, light 0.4
        // and shadow strength 0.3.
        weather.weathers.Add(new Weather { weathertype = WeatherType.下雨, useskybox = "Rain", OpenFog = true, skylight = 0.5f, light = 0.4f, shadowsStrength = 0.3f });

        Collider ground = Add<Collider>("Ground", root);
        ground.size = new Vector3(200, 1, 200);
        // The box is 200 × 1 × 200 and centred at y −0.5, so its top face lies at y 0.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        SetGroundPosition sign = Add<SetGroundPosition>("Sign", root);
        sign.groundLayer = 1;
        sign.setTOGroundStart = true;
        // The sign begins 0.6 above the ground's top face.
        sign.transform.position = new Vector3(5, 0.6f, 5);

        RCCCarControllerV2 car = Add<RCCCarControllerV2>("UserCar", root);
        car.gameObject.AddComponent<Rigidbody>();
        // Reset is called by hand, as the editor calls it when the component is added.
        car.gameObject.AddComponent<VehicleBackwardSpeedLimit>().Reset();
        BusRoadInfo road = car.gameObject.AddComponent<BusRoadInfo>();
        road.list = new[] { Point("Door", car.transform, new Vector3(2, 0, 0)) };
        // Out sits at the same local point as Door, (2,0,0), and Away is 5 units out along x; the
        // two seats are 1 up, at z ±1.
        road.list2 = new[] { Point("Out", car.transform, new Vector3(2, 0, 0)), Point("Away", car.transform, new Vector3(5, 0, 0)) };
        road.list3 = new[] { Point("Seat1", car.transform, new Vector3(0, 1, 1)), Point("Seat2", car.transform, new Vector3(0, 1, -1)) };
        car.gameObject.AddComponent<CarMachineCtrl>().radioui = Add<RadioUI>("Radio", root);
        car.gameObject.SetActive(false);

        CarParkGameRule rule = Add<CarParkGameRule>("GameRule", root);
        rule.userCar = car;
        SetCarPositionNode start = Add<SetCarPositionNode>("Start", root);
        start.view = Add<RectTransform>("StartView", start.transform).gameObject;
        PassengerNode pick = Add<PassengerNode>("Pick", root);
        pick.transform.position = new Vector3(20, 0, 0);
        pick.parkAre = Area("PickArea", pick.transform);
        // The spawn is 3 across and 3 forward of the pick node, so its world position is (23,0,3).
        pick.peopleCreatePos.Add(Point("Spawn", pick.transform, new Vector3(3, 0, 3)));
        // The People prefab gets its DancePeople and Animator here, and the pick node's Peoples
        // list holds it.
        GameObject people = Engine.Prefab("People");
        people.AddComponent<DancePeople>();
        people.AddComponent<Animator>();
        pick.Peoples.Add(people);
        ParkCarNode drop = Add<ParkCarNode>("Drop", root);
        drop.transform.position = new Vector3(60, 0, 0);
        drop.parckAre = Area("DropArea", drop.transform);
        start.nextNodes.Add(pick);
        pick.nextNodes.Add(drop);
        // Order matters here: CarParkGameRule.Start calls MissionInit on every node and then
        // MissionStart only on nodes[0], so the start node comes first.
        rule.nodes = new List<MissionNode> { start, pick, drop };

        MusicControl music = Add<MusicControl>("Music", root);
        music.musicText = Add<Text>("MusicText", music.transform);
        Tween("MusicButon", root);
        root.gameObject.SetActive(true);
    }

    static Renderer Part(string name, Transform parent, string material)
    {
        Renderer part = Add<Renderer>(name, parent);
        // A null material name gives a null shared material, so Glass ends up with one null slot
        // in sharedMaterials and no texture.
        Material shared = material == null ? null : new Material { name = material };
        shared?.SetTexture("_MainTex", new Texture { name = material + "Tex" });
        part.sharedMaterials = new[] { shared };
        return part;
    }

    // An editor tool: a GameObjectSelector over a few renderers and texts, with its conditions
    // beside it, reset as the editor does when they are added.
    public static GameObjectSelector BuildSelector()
    {
        // With a null parent, the selector is a root object outside any built scene root.
        GameObjectSelector selector = Add<GameObjectSelector>("Selector", null);
        Renderer body = Part("Body", selector.transform, "Paint");
        // Only Body has tag Car and layer 8, and it sits at local x 1; Wheel, tagged CarWheel, is
        // one level deeper under Wheels.
        body.tag = "Car";
        body.gameObject.layer = 8;
        body.transform.localPosition = new Vector3(1, 0, 0);
        Part("Wheel", Add<RectTransform>("Wheels", selector.transform), "Rubber").tag = "CarWheel";
        Part("Glass", selector.transform, null);
        // These two texts differ only in their font names.
        Add<Text>("Title", selector.transform).font = new Font { name = "Bold" };
        Add<Text>("Note", selector.transform).font = new Font { name = "Thin" };
        selector.gameObject.AddComponent<SelectorNameCondition>().Reset();
        selector.gameObject.AddComponent<SelectorTagAndLayerCondition>().Reset();
        selector.gameObject.AddComponent<SelectorTextCondition>().Reset();
        selector.gameObject.AddComponent<SelectorTransformCondition>().Reset();
        selector.gameObject.AddComponent<SelectorRendererCondition>().Reset();
        return selector;
    }
}
