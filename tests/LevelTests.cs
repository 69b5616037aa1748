/*
 * Runs the Level scene for set stretches of game time while moving the player's car by position or
 * velocity, then checks the passenger, score, audio log, music, weather, sign placement and speed
 * readout. Open gives the scene 0.2 seconds before returning CarParkGameRule.single. Positions are
 * set directly, so each Engine.Run afterwards gives the timed checks a chance to react.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static CarParkGameRule Open()
    {
        Play.Load("Level");
        Engine.Run(0.2f);
        return CarParkGameRule.single;
    }

    [Fact]
    public void APassengerIsPickedUpAndDroppedOff()
    {
        CarParkGameRule rule = Open();
        Transform car = rule.userCar.transform;
        DancePeople passenger = Play.Find<DancePeople>();
        Assert.True(car.gameObject.activeSelf);
        Assert.Equal(Vector3.zero, car.position);
        Assert.True(passenger.isWait);
        Assert.True(Play.Find<PassengerNode>().isActive);
        // 1.2 seconds at the start position plays no Taxi sound, while three seconds at x = 10
        // does.
        Engine.Run(1.2f);
        Assert.DoesNotContain("Taxi", MasterAudio.played);
        car.position = new Vector3(10, 0, 0);
        Engine.Run(3);
        Assert.Contains("Taxi", MasterAudio.played);
        // At x = 20 control is taken away and the PickArea hint removed within one frame; three
        // seconds later the passenger sits on a Seat object and control returns.
        car.position = new Vector3(20, 0, 0);
        Engine.RunFrame();
        Assert.False(rule.userCar.canControl);
        Assert.False(Play.Shown("PickArea"));
        Engine.Run(3);
        Assert.StartsWith("Seat", passenger.transform.parent.name);
        Assert.Equal(passenger.transform.parent.position, passenger.transform.position);
        Assert.Same(passenger, rule.NowPeople);
        Assert.True(rule.userCar.canControl);
        Assert.True(Play.Find<ParkCarNode>().isActive);
        // At x = 60 the passenger is let go within 1.5 seconds and the Bay sound plays.
        car.position = new Vector3(60, 0, 0);
        Engine.Run(1.5f);
        Assert.Null(passenger.transform.parent);
        Assert.Null(rule.NowPeople);
        Assert.Contains("Bay", MasterAudio.played);
        Engine.Run(2.5f);
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null, checking
        // the plain reference, would not.
        Assert.True(passenger == null);
        Assert.Equal(1, rule.score);
        Assert.False(Play.Find<ParkCarNode>().isActive);
        Assert.True(rule.userCar.canControl);
    }

    [Fact]
    public void AMovingCarDoesNotParkAndAPausedGameDoesNotScore()
    {
        CarParkGameRule rule = Open();
        // Reaching the pick area while still moving leaves the PickArea hint in place after a
        // second.
        rule.userCar.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
        rule.userCar.transform.position = new Vector3(20, 0, 0);
        Engine.Run(1);
        Assert.True(Play.Shown("PickArea"));
        rule.userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        // In the 暂停 state, reaching the park area and waiting four seconds adds no score.
        rule.state = GameState.暂停;
        Engine.Run(3);
        rule.userCar.transform.position = new Vector3(60, 0, 0);
        Engine.Run(4);
        Assert.Equal(0, rule.score);
        Assert.True(Play.Find<ParkCarNode>().isActive);
    }

    [Fact]
    public void TheMusicButtonCyclesAndTheFourthPressStops()
    {
        Open();
        MusicControl music = Play.Find<MusicControl>();
        RadioUI radio = Play.Find<RadioUI>();
        music.MusicClickButton();
        Assert.Equal("MUSIC 2", music.musicText.text);
        Assert.Equal("InGame", MasterAudio.playlist);
        Assert.True(radio.isPlaying);
        Assert.True(Play.Tween("MusicButon").isHide);
        // Presses step from MUSIC 2 to MUSIC 4; the next clears the text, the playlist and the
        // radio and shows the button tween again.
        music.MusicClickButton();
        music.MusicClickButton();
        Assert.Equal("MUSIC 4", music.musicText.text);
        music.MusicClickButton();
        Assert.Equal("", music.musicText.text);
        Assert.Null(MasterAudio.playlist);
        Assert.False(radio.isPlaying);
        Assert.True(Play.Tween("MusicButon").isShow);
        // With music volume at 0 the next press restarts at MUSIC 1 and sets the playlist but
        // leaves the radio silent; the static volume is restored right after.
        PersistentAudioSettings.MusicVolume = 0;
        music.MusicClickButton();
        PersistentAudioSettings.MusicVolume = 1;
        Assert.Equal("MUSIC 1", music.musicText.text);
        Assert.Equal("InGame", MasterAudio.playlist);
        Assert.False(radio.isPlaying);
    }

    [Fact]
    public void TheLevelsWeatherIsAppliedAndAPresetChangesIt()
    {
        Open();
        RandomWeather weather = Play.Find<RandomWeather>();
        Light light = GameObject.Find("Directional light").GetComponent<Light>();
        // The Level scene starts on preset 1, whose skybox, fog, ambient and light values follow.
        Assert.Equal(1, weather.currweather);
        Assert.Equal("Rain", RenderSettings.skybox.name);
        Assert.True(RenderSettings.fog);
        Assert.Equal(0.5f, RenderSettings.ambientIntensity);
        Assert.Equal(0.4f, light.intensity);
        Assert.Equal(0.3f, light.shadowStrength);
        Assert.True(weather.weather_rain.activeSelf);
        Assert.True(weather.weather_rain.GetComponent<ParticleSystem>().isPlaying);
        weather.ChangeWeather(0);
        Assert.Equal("Sunny", RenderSettings.skybox.name);
        Assert.False(RenderSettings.fog);
        Assert.False(weather.weather_rain.activeSelf);
    }

    [Fact]
    public void ARandomWeatherPicksAPresetAtStart()
    {
        Play.Load("Level");
        RandomWeather weather = Play.Find<RandomWeather>();
        weather.isRandom = true;
        // The preset list is edited before the next frame; with preset 1 gone the result is
        // expected to be Sunny.
        weather.weathers.RemoveAt(1);
        Engine.RunFrame();
        Assert.Equal("Sunny", RenderSettings.skybox.name);
        Assert.False(weather.weather_rain.activeSelf);
    }

    [Fact]
    public void SetToCurrentWeatherStoresTheSceneUnlessLocked()
    {
        Open();
        RandomWeather weather = Play.Find<RandomWeather>();
        weather.currweather = 0;
        RenderSettings.ambientIntensity = 0.7f;
        // While locked the call leaves preset 0 as it was; unlocked it copies the scene's fog,
        // ambient, light and skybox, which came from preset 1 plus the 0.7 just set.
        weather.isLock = true;
        weather.SetToCurrentWeather();
        Assert.False(weather.weathers[0].OpenFog);
        Assert.Equal(1, weather.weathers[0].skylight);
        weather.isLock = false;
        weather.SetToCurrentWeather();
        Assert.True(weather.weathers[0].OpenFog);
        Assert.Equal(0.7f, weather.weathers[0].skylight);
        Assert.Equal(0.4f, weather.weathers[0].light);
        Assert.Equal("Rain", weather.weathers[0].useskybox);
    }

    [Fact]
    public void TheSignSnapsAboveTheHighestGroundSkippingTriggers()
    {
        Open();
        SetGroundPosition sign = Play.Find<SetGroundPosition>();
        Assert.Equal(0.05f, sign.transform.position.y, 4);
        // A trigger named Box leaves the sign at 0.05; renamed GroundTrigger the same box lifts it
        // to 0.8, and far from the box it lands at 2.05.
        Collider box = Scenes.Add<Collider>("Box", null);
        box.transform.position = new Vector3(5, 0.25f, 5);
        box.isTrigger = true;
        sign.SetTOGround();
        Assert.Equal(0.05f, sign.transform.position.y, 4);
        box.name = "GroundTrigger";
        sign.SetTOGround();
        Assert.Equal(0.8f, sign.transform.position.y, 4);
        sign.transform.position = new Vector3(500, 3, 500);
        sign.SetTOGround();
        Assert.Equal(2.05f, sign.transform.position.y, 4);
    }

    [Fact]
    public void ReversingFasterThanHalfTheTopSpeedIsCapped()
    {
        RCCCarControllerV2 car = Open().userCar;
        Rigidbody body = car.GetComponent<Rigidbody>();
        // The asserted speeds equal the velocity's magnitude times 3.6: 20 gives 72, and (30, 0,
        // 40), magnitude 50, gives 180. Reversing at 40 would give 144, so 100 is the cap, and the
        // velocity keeps its backward sign.
        body.velocity = new Vector3(0, 0, -40);
        Engine.RunFrame();
        Assert.Equal(100, car.speed, 2);
        Assert.True(body.velocity.z < 0);
        body.velocity = new Vector3(0, 0, -20);
        Engine.RunFrame();
        Assert.Equal(72, car.speed, 2);
        body.velocity = new Vector3(30, 0, 40);
        Engine.RunFrame();
        Assert.Equal(180, car.speed, 2);
    }
}
