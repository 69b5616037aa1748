/*
 * Applies one of a list of weather presets to the scene: ambient light, skybox, the light named
 * "Directional light", fog and a rain effect. Start picks a preset at random or, when isRandom is
 * off, waits 0.1 s and takes the index from the current level's data. Two editor menu items
 * capture a preset from the live scene settings or apply the preset at currweather.
 */
using UnityEngine;
using System.Collections.Generic;

/************************************************************************/
/* 以随机机制来确定游戏场景                                             */
/************************************************************************/
[System.Serializable]
public class Weather
{
    public WeatherType weathertype;//天气类型
    public string useskybox;//使用的天空盒
    public bool OpenFog = false;//是否开启迷雾
    public float skylight = 1;
    public Color skylightColor = Color.white;
    public float light =1;
    public Color lightColor = Color.white;
    public float shadowsStrength= 1;
}
public class RandomWeather : MonoBehaviour
{
    public GameObject weather_rain;
    public List<Weather> weathers = new List<Weather>();

    /// <summary>
    /// Index into weathers used by both menu items, and overwritten by InitWeather with the level's
    /// index.
    /// </summary>
    public int currweather = 0;
    public bool isRandom = true;
    /// <summary>
    /// While set, SetToCurrentWeather refuses to overwrite the preset.
    /// </summary>
    public bool isLock;
    [ContextMenu("设置到当前天气")]
    public void SetToCurrentWeather()
    {
        if (currweather >= weathers.Count)
        {
            return;
        }
        if (isLock)
        {
            Debug.LogError("当前天气处于锁定状态，请解锁后更改^-^");
            return;
        }
        Debug.Log("成功设置【"+currweather+"】号天气!");
        // Copies the live scene settings into the preset, the reverse of ChangeWeather. The skybox
        // is stored by material name so that ChangeWeather can reload it by that name.
        weathers[currweather].skylight = RenderSettings.ambientIntensity;
        weathers[currweather].skylightColor = RenderSettings.ambientSkyColor;
        Light light = GameObject.Find("Directional light").GetComponent<Light>();
        weathers[currweather].light = light.intensity;
        weathers[currweather].lightColor = light.color;
        weathers[currweather].shadowsStrength = light.shadowStrength;
        weathers[currweather].useskybox = RenderSettings.skybox.name;
        weathers[currweather].OpenFog = RenderSettings.fog;

    }
    [ContextMenu("改变到当前天气")]
    public void ChangeScene()
    {
        if (currweather >= weathers.Count)
        {
            return;
        }

        ChangeWeather(currweather);

    }


 	// Use this for initialization
	void Start () {
        if (isRandom)
        {
            // Random.Range with int arguments excludes the upper bound, so the pick is an index
            // from 0 to Count-1.
            ChangeWeather(Random.Range(0, weathers.Count));
        }
        else
        {
            // InitWeather reads Main's user and level data 0.1 s after Start, not in Start itself.
            Invoke("InitWeather", 0.1f);
        }
	}
    void InitWeather()
    {
        GameDataEditor.GDELevelDataData leveldata = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel);
        currweather = leveldata.Weatherindex;
        ChangeWeather(currweather);
    }
    public void ChangeWeather(int index)
    {

        RenderSettings.ambientSkyColor = weathers[index].skylightColor;
        RenderSettings.ambientIntensity = weathers[index].skylight;
        // Loads skymat/<useskybox> from a Resources folder, so the stored name must match the
        // material asset's name.
        RenderSettings.skybox = Resources.Load<Material>("skymat/"+weathers[index].useskybox);
        Debug.Log("改变当前天气关卡:"+weathers [index].useskybox);
        Light light = GameObject.Find("Directional light").GetComponent<Light>();
        light.intensity = weathers[index].light;
        light.color = weathers[index].lightColor;
        light.shadowStrength = weathers[index].shadowsStrength;

        RenderSettings.fog = weathers[index].OpenFog;
        ChangeSceneEffect(weathers[index]);
    }
    /// <summary>
    /// Does the same as the index overload, for a preset passed in directly.
    /// </summary>
    public void ChangeWeather(Weather weather)
    {
        RenderSettings.ambientSkyColor = weather.skylightColor;
        RenderSettings.ambientIntensity = weather.skylight;
        RenderSettings.skybox = Resources.Load<Material>("skymat/"+weather.useskybox);
        Light light = GameObject.Find("Directional light").GetComponent<Light>();
        light.intensity = weather.light;
        light.color = weather.lightColor ;
        light.shadowStrength = weather.shadowsStrength;
        RenderSettings.fog = weather.OpenFog;
        ChangeSceneEffect(weather);
    }

    public void ChangeSceneEffect(Weather weather)
    {
        // Only the two listed types touch the rain object. Any other type leaves it as it was.
        switch (weather.weathertype)
        {
            case WeatherType.普通:
                weather_rain.SetActive(false);
                break;
            case WeatherType.下雨:
                ParticleSystem rain = weather_rain.GetComponent<ParticleSystem>();
                rain.gameObject.SetActive(true);
                rain.Play();
                break;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
