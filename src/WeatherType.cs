/// <summary>
/// Two weather values: 普通, the default at 0, and 下雨 at 1.
/// </summary>
public enum WeatherType
{
    普通,
    下雨,
}
