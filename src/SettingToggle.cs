/*
 * Binds a Unity Toggle to the setting named by settingID. After the kernel loads, it retries every
 * 0.1 seconds until SettingsService is injected, then takes the setting as its view model and
 * listens to the toggle.
 */
using uFrame.IOC;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Draterex
{
    public class SettingToggle : Draterex.SettingToggleBase
    {
        [Inject]
        [HideInInspector]
        public SettingsService SettingsService;

        public string settingID;
        private Toggle toggle;

        private void Awake()
        {
            toggle = GetComponent<Toggle>();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();

            WaitForService();
        }

        /// <summary>
        /// Reschedules itself through Invoke by method name, so renaming this method stops the
        /// retry.
        /// </summary>
        private void WaitForService()
        {
            if (SettingsService == null)
            {
                Invoke("WaitForService",0.1f);
                return;
            }
            var setting = SettingsService.GetSetting(settingID, false);
            ViewModelObject = setting;
            toggle.onValueChanged.AddListener(ChangeBoolValue);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            toggle.onValueChanged.RemoveListener(ChangeBoolValue);
        }

        /// <summary>
        /// Saves only when the value differs; when BoolValueChanged sets toggle.isOn, the echoed
        /// event finds the values equal and stops there.
        /// </summary>
        public void ChangeBoolValue( bool value )
        {
            if (Setting.BoolValue != value)
            {
                Setting.BoolValue = value;
                ExecuteSaveValue();
            }
        }

        public override void BoolValueChanged(bool arg1)
        {
            base.BoolValueChanged(arg1);

            toggle.isOn = arg1;
        }
    }
}
