// Stand-in for DarkTonic Master Audio (sound is not rebuilt): the MasterAudio object in the kernel
// scene keeps whether the playlists are muted and their volume, and prints what it is told.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public static MasterAudio Instance { get; private set; }
        public bool PlaylistsMuted;
        public float playlistMasterVolume = 1f;

        void Awake() { Instance = this; }

        static void Tell(string what) { Debug.Log("MasterAudio: " + what); }
        static MasterAudio Mixer { get { return Instance != null ? Instance : (Instance = new GameObject("MasterAudio").AddComponent<MasterAudio>()); } }

        public static float PlaylistMasterVolume { get { return Mixer.playlistMasterVolume; } set { Mixer.playlistMasterVolume = value; } }

        /// <summary>
        /// Only logs the name; unlike Master Audio, no sound plays.
        /// </summary>
        public static void PlaySound(string sType)
        {
            Tell("play " + sType);
        }
        /// <summary>
        /// The transform is ignored here, unlike Master Audio's 3D placement; this only logs.
        /// </summary>
        public static void PlaySound3DAtTransform(string sType, Transform sourceTrans) { PlaySound(sType); }
        public static void MuteBus(string busName) { Tell("bus " + busName + " muted"); }
        public static void UnmuteBus(string busName) { Tell("bus " + busName + " unmuted"); }
        public static void PauseBus(string busName) { Tell("bus " + busName + " paused"); }
        public static void UnpauseBus(string busName) { Tell("bus " + busName + " unpaused"); }
        public static void StopBus(string busName) { Tell("bus " + busName + " stopped"); }
        public static void MuteAllPlaylists() { Mixer.PlaylistsMuted = true; Tell("playlists muted"); }
        public static void UnmuteAllPlaylists() { Mixer.PlaylistsMuted = false; Tell("playlists unmuted"); }
        public static void StartPlaylist(string playlistName) { Tell("playlist " + playlistName + " started" + (Mixer.PlaylistsMuted ? " (muted)" : "")); }
        public static void PausePlaylist(string playlistName) { Tell("playlist " + playlistName + " paused"); }
        public static void ResumePlaylist(string playlistName) { Tell("playlist " + playlistName + " resumed"); }
        /// <summary>
        /// Only logs; unlike Master Audio, no playlist volume changes or fades.
        /// </summary>
        public static void FadePlaylistToVolume(string playlistName, float newVolume, float fadeTime) { Tell("playlist " + playlistName + " fades to " + newVolume); }
        public static void StopEverything() { Tell("everything stopped"); }
    }
}
