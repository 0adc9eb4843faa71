using DarkTonic.MasterAudio;
using uFrame.IOC;
using UniRx;

namespace Draterex
{
    /// <summary>
    /// Applies the saved audio settings to Master Audio and follows later changes.
    /// </summary>
    public class AudioSettingsController : AudioSettingsControllerBase
    {
        [Inject]
        public SettingsService SettingsService;

        public override void InitializeAudioSettings(AudioSettingsViewModel viewModel)
        {
            base.InitializeAudioSettings(viewModel);
            // Polls once per frame until the settings service is ready, applies the settings once,
            // then stops because Initialized becomes true.
            Observable.TimerFrame(1, FrameCountType.Update).RepeatSafe().TakeWhile(_ => !viewModel.Initialized).Where(_ => SettingsService != null && SettingsService.Initialized == true).Subscribe(_ =>
            {
                // If no saved value exists, the default is false, which means muted.
                viewModel.MusicEnabled = SettingsService.GetSetting("music_enabled", false);
                // Later toggles of the stored setting are applied through the command. The
                // explicit call below applies the current value at once.
                viewModel.MusicEnabled.BoolValueProperty.Subscribe(music_enabled =>
                {
                    viewModel.ExecuteEnableMusic(music_enabled);
                });
                viewModel.ExecuteEnableMusic(viewModel.MusicEnabled.BoolValue);

                viewModel.SoundEnabled = SettingsService.GetSetting("sound_enabled", false);
                viewModel.SoundEnabled.BoolValueProperty.Subscribe(sound_enabled =>
                {
                    viewModel.ExecuteEnableSound(sound_enabled);
                });
                viewModel.ExecuteEnableSound(viewModel.SoundEnabled.BoolValue);

                viewModel.Initialized = true;
            });
        }

        public override void EnableSound(AudioSettingsViewModel viewModel, bool arg)
        {
            base.EnableSound(viewModel, arg);
            // Sound covers both the "UI" and "Game" buses. Music is handled separately through the
            // playlists.
            if (!arg)
            {
                MasterAudio.MuteBus("UI");
                MasterAudio.MuteBus("Game");
            }
            else
            {
                MasterAudio.UnmuteBus("UI");
                MasterAudio.UnmuteBus("Game");
            }
        }

        public override void EnableMusic(AudioSettingsViewModel viewModel, bool arg)
        {
            base.EnableMusic(viewModel, arg);
            if (!arg)
            {
                MasterAudio.MuteAllPlaylists();
            } else
            {
                MasterAudio.UnmuteAllPlaylists();
            }
        }
    }
}
