/// <summary>
/// Enum with two game states, 普通 and 暂停, numbered 0 and 1 by default.
/// </summary>
public enum GameState
{
    普通,
    暂停,
}
