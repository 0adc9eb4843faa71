// Stand-in for DarkTonic Master Audio (sound is not rebuilt): the MasterAudio object in the kernel
// scene keeps which buses and playlists are muted, paused or playing, and prints what it is told.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public static MasterAudio Instance { get; private set; }
        public readonly HashSet<string> MutedBuses = new HashSet<string>();
        public readonly HashSet<string> PausedBuses = new HashSet<string>();
        public readonly HashSet<string> PausedPlaylists = new HashSet<string>();
        public bool PlaylistsMuted;
        public string Playlist;
        public float playlistMasterVolume = 1f;

        void Awake() { Instance = this; }

        static void Tell(string what) { Debug.Log("MasterAudio: " + what); }
        static MasterAudio Mixer { get { return Instance != null ? Instance : (Instance = new GameObject("MasterAudio").AddComponent<MasterAudio>()); } }

        public static float PlaylistMasterVolume { get { return Mixer.playlistMasterVolume; } set { Mixer.playlistMasterVolume = value; } }

        public static void PlaySound(string sType)
        {
            Tell("play " + sType);
        }
        public static void PlaySound3DAtTransform(string sType, Transform sourceTrans) { PlaySound(sType); }
        public static void MuteBus(string busName) { Mixer.MutedBuses.Add(busName); Tell("bus " + busName + " muted"); }
        public static void UnmuteBus(string busName) { Mixer.MutedBuses.Remove(busName); Tell("bus " + busName + " unmuted"); }
        public static void PauseBus(string busName) { Mixer.PausedBuses.Add(busName); Tell("bus " + busName + " paused"); }
        public static void UnpauseBus(string busName) { Mixer.PausedBuses.Remove(busName); Tell("bus " + busName + " unpaused"); }
        public static void StopBus(string busName) { Tell("bus " + busName + " stopped"); }
        public static void MuteAllPlaylists() { Mixer.PlaylistsMuted = true; Tell("playlists muted"); }
        public static void UnmuteAllPlaylists() { Mixer.PlaylistsMuted = false; Tell("playlists unmuted"); }
        public static void StartPlaylist(string playlistName) { Mixer.Playlist = playlistName; Tell("playlist " + playlistName + " started" + (Mixer.PlaylistsMuted ? " (muted)" : "")); }
        public static void PausePlaylist(string playlistName) { Mixer.PausedPlaylists.Add(playlistName); Tell("playlist " + playlistName + " paused"); }
        public static void ResumePlaylist(string playlistName) { Mixer.PausedPlaylists.Remove(playlistName); Tell("playlist " + playlistName + " resumed"); }
        public static void FadePlaylistToVolume(string playlistName, float newVolume, float fadeTime) { Tell("playlist " + playlistName + " fades to " + newVolume); }
        public static void StopEverything() { Mixer.Playlist = null; Tell("everything stopped"); }
    }
}
