// Type: Draterex.AudioSettingsView
// Template: View.tt

using System;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.IOC;
using uFrame.Kernel;
using Draterex;


namespace Draterex
{
    /// <summary>
    /// Only the SoundEnabled setting is acted on; the other handlers keep the base behaviour.
    /// </summary>
    public class AudioSettingsView : AudioSettingsViewBase
    {

        /// <summary>
        /// Internal Unity Event: Awake
        /// </summary>
		private void Awake(){
		}

        public override void SoundEnabledChanged(Draterex.SettingViewModel arg1)
        {
            base.SoundEnabledChanged(arg1);
            // The setting is null when no view, or a view of another type, was assigned.
            if (arg1 != null)
            {
                EnableSound(arg1.BoolValue);
            }
        }

        private void EnableSound(bool arg)
        {
        }

        public override void MusicEnabledChanged(Draterex.SettingViewModel arg1)
        {
            base.MusicEnabledChanged(arg1);
        }

        public override void MusicVolumeChanged(Draterex.SettingViewModel arg1)
        {
            base.MusicVolumeChanged(arg1);
        }

        public override void SoundVolumeChanged(Draterex.SettingViewModel arg1)
        {
            base.SoundVolumeChanged(arg1);
        }

        public override void EnableMusicExecuted(Draterex.EnableMusicCommand command)
        {
        }

        public override void EnableSoundExecuted(Draterex.EnableSoundCommand command)
        {
        }

        /// <summary>
        /// Applies the stored sound flag once the kernel has loaded. A null setting is skipped.
        /// </summary>
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            if (AudioSettings.SoundEnabled!=null)
            {
                EnableSound(AudioSettings.SoundEnabled.BoolValue);
            }
        }

    }
}
