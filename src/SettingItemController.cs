using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class SettingItemController : SettingItemControllerBase {
        
        public override void ChangeBoolValue(SettingItemViewModel settingItem, bool arg) {
            base.ChangeBoolValue(settingItem, arg);
        }
        
        public override void ChangeNumberValue(SettingItemViewModel settingItem, float arg) {
            base.ChangeNumberValue(settingItem, arg);
        }
        
        public override void ChangeStringValue(SettingItemViewModel settingItem, string arg) {
            base.ChangeStringValue(settingItem, arg);
        }
        
        /// <summary>
        /// Loads each setting item once only; later calls return early because Initiated is set
        /// before the base load.
        /// </summary>
        public override void LoadValue(SettingItemViewModel settingItem) {
            if ((settingItem.Initiated == true)) {
                return;
            }
            settingItem.Initiated = true;
            base.LoadValue(settingItem);
        }
    }
}
