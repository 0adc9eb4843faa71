/*
 * Keeps setting item view models and SettingsService in step. The three Change handlers write the
 * new value into both the view model and the stored setting for the item's SettingID, then save
 * it. LoadValue copies the stored number, string and bool into the view model once.
 * SettingsService arrives through field injection.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class SettingItemController : SettingItemControllerBase {
        
        [uFrame.IOC.Inject]
        public SettingsService SettingsService;
        
        /// <summary>
        /// Each change sets the item's value, and the setting of the same SettingID stores it.
        /// </summary>
        public override void ChangeBoolValue(SettingItemViewModel settingItem, bool arg) {
            base.ChangeBoolValue(settingItem, arg);
            var setting = SettingsService.GetSetting(settingItem.SettingID);
            // The chained assignment gives the view model and the setting the same value; only the
            // field matching the handler's type changes, and the other two stay as stored.
            setting.BoolValue = settingItem.BoolValue = arg;
            SettingsService.SaveSetting(setting);
        }
        
        public override void ChangeNumberValue(SettingItemViewModel settingItem, float arg) {
            base.ChangeNumberValue(settingItem, arg);
            var setting = SettingsService.GetSetting(settingItem.SettingID);
            setting.NumberValue = settingItem.NumberValue = arg;
            SettingsService.SaveSetting(setting);
        }
        
        public override void ChangeStringValue(SettingItemViewModel settingItem, string arg) {
            base.ChangeStringValue(settingItem, arg);
            var setting = SettingsService.GetSetting(settingItem.SettingID);
            setting.StringValue = settingItem.StringValue = arg;
            SettingsService.SaveSetting(setting);
        }
        
        public override void LoadValue(SettingItemViewModel settingItem) {
            // Initiated makes this a one-time load; later calls leave whatever values the item
            // holds and skip the base handler.
            if ((settingItem.Initiated == true)) {
                return;
            }
            // The stored value arrives before Initiated is set, so the view does not save it back.
            var setting = SettingsService.GetSetting(settingItem.SettingID, true);
            settingItem.NumberValue = setting.NumberValue;
            settingItem.StringValue = setting.StringValue;
            settingItem.BoolValue = setting.BoolValue;
            settingItem.Initiated = true;
            // The base handler runs only after all three values and Initiated are in place.
            base.LoadValue(settingItem);
        }
    }
}
