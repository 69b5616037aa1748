using UnityEngine;

/// <summary>
/// The car's radio display.
/// </summary>
public class RadioUI : MonoBehaviour
{
    public bool isPlaying;

    public void StartPlay()
    {
        isPlaying = true;
    }

    public void StopPlay()
    {
        isPlaying = false;
    }
}
