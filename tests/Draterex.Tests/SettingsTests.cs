/*
 * Checks the value loader and the settings service through the Play harness: values are read by
 * colon-separated paths, and settings are saved in the Play's "Settings" file and read back by a
 * second Play built on the same folder. A Play given an existing folder does not own it, so only
 * the outer Play deletes the folder when disposed.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Draterex.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ValueLoaderReadsNestedPathsAcrossFilesAndResets()
        {
            using (var play = new Play())
            {
                var values = Object.FindObjectOfType<ValueLoaderService>();
                // Each colon descends one level of nesting, and the Levels and Skills sections are
                // both reachable from the same loader.
                Assert.Equal("RaceScene", (string)values.GetObject("Levels:Lily:scene"));
                Assert.Equal(20, values.GetObject("Skills:Push:push_force").AsInt);
                // A missing key yields null rather than throwing.
                Assert.True(values.GetObject("Levels:Nobody") == null);
                // The edit changes only the loaded copy; Reset reloads the values, which brings
                // Carry back to 1.
                values.GetObject("Scores")["Carry"].Value = "99";
                values.Reset();
                Assert.Equal(1, values.GetObject("Scores:Carry").AsInt);
            }
        }

        [Fact]
        public void DefaultsAreSavedOnTheFirstRunAndSavedValuesWinAfter()
        {
            using (var first = new Play())
            {
                // The first run writes the defaults into the Settings file.
                Assert.Contains("\"sound_enabled\": true", File.ReadAllText(Path.Combine(first.Data, "Settings")));
                first.Run("toggle Menu/Settings/Sound off");
                using (var second = new Play(first.Data))
                    Assert.Contains("BoolValue = False", second.Run("show Menu/Settings/Sound"));
            }
        }

        [Fact]
        public void AStaleSavedTagIsSkippedAndANewDefaultStillAppears()
        {
            using (var play = new Play())
            {
                // A saved file with an unknown tag and no sound tag: the service drops the unknown
                // tag, keeps the saved music value and fills sound from its default.
                File.WriteAllText(Path.Combine(play.Data, "Settings"), "{ \"music_enabled\": false, \"retired_option\": true }");
                using (var again = new Play(play.Data))
                {
                    var settings = Object.FindObjectOfType<SettingsService>();
                    Assert.True(settings.Initialized);
                    Assert.Null(settings.GetSetting("retired_option"));
                    Assert.False(settings.GetSetting("music_enabled").BoolValue);
                    Assert.True(settings.GetSetting("sound_enabled").BoolValue);
                }
            }
        }

        [Fact]
        public void SettingToggleShowsSavesAndRefreshes()
        {
            using (var play = new Play())
            {
                Assert.Contains("toggle: on", play.Run("show Menu/Settings/Music"));
                play.Run("toggle Menu/Settings/Music off");
                Assert.Contains("\"music_enabled\": false", File.ReadAllText(Path.Combine(play.Data, "Settings")));
                // Writes true straight into the saved file, bypassing the toggle; the refresh
                // command rereads it, so the toggle shows on again.
                ES2.Save(true, "Settings?tag=music_enabled");
                Assert.Contains("toggle: on", play.Run("send Menu/Settings/Music ExecuteRefreshValue", "show Menu/Settings/Music"));
            }
        }

        [Fact]
        public void MusicAndSoundSettingsMuteAndUnmuteMasterAudio()
        {
            using (var play = new Play())
            {
                // A fresh game with default settings unmutes the playlists at start, while a game
                // built on the saved folder with music off starts muted.
                Assert.Contains("MasterAudio: playlists unmuted", play.Log);
                Assert.Contains("MasterAudio: playlists muted", play.Run("toggle Menu/Settings/Music off"));
                var sound = play.Run("toggle Menu/Settings/Sound off");
                Assert.Contains("MasterAudio: bus UI muted", sound);
                Assert.Contains("MasterAudio: bus Game muted", sound);
                using (var again = new Play(play.Data))
                    Assert.Contains("MasterAudio: playlists muted", again.Log);
            }
        }
    }
}
