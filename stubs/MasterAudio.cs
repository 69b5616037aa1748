// Stand-in for the MasterAudio asset. Audio is a device here: it records what plays.
using System.Collections.Generic;

public static class MasterAudio
{
    public static List<string> played = new List<string>();
    public static string playlist;
    public static int playlistClips;

    public static void PlaySound(string soundName, float volume = 1) { played.Add(soundName); }
    public static void StopAllPlaylists() { playlist = null; }
    public static void ChangePlaylistByName(string playlistName, bool start = true) { playlist = playlistName; }
    public static void TriggerRandomPlaylistClip() { playlistClips++; }
}

namespace DarkTonic.MasterAudio
{
    public static class PersistentAudioSettings
    {
        public static float MusicVolume = 1;
    }
}
