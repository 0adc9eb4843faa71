/*
 * Keeps a setting entry's UI in step with its SettingItem view model and gates changes made from
 * the UI. The string, number and bool change commands are dropped while SettingItem.Initiated is
 * false, and OnDisable clears that flag, so edits reach the model only between initiation and the
 * next disable. Values are loaded at KernelLoaded and on every enable; the Toggle on the same
 * GameObject is looked up on the first load and cached.
 */
using Draterex;
using UnityEngine;
using UnityEngine.UI;

namespace Draterex
{
    public class SettingItemView : SettingItemViewBase
    {
        private Toggle toggleComponent;
        public override void BoolValueChanged(bool value)
        {
            base.BoolValueChanged(value);

            // A bool setting needs a Toggle on this GameObject, found by ExecuteLoadValue; other
            // setting types leave the Toggle alone.
            if (SettingItem.SettingType == SettingType.Bool)
            {
                toggleComponent.isOn = value;
            }
        }

        public override void StringValueChanged(string value)
        {
            base.StringValueChanged(value);
        }

        public override void NumberValueChanged(float value)
        {
            base.NumberValueChanged(value);
        }

        public override void InitiatedChanged(bool value)
        {
            base.InitiatedChanged(value);
        }

        public override void SettingStateChanged(SettingItemState value)
        {
            base.SettingStateChanged(value);
        }

        public override void ExecuteChangeStringValue(string arg)
        {
            // Returning before base means no command is sent, so a UI change made while
            // uninitiated never reaches the view model.
            if (!SettingItem.Initiated)
                return;
            base.ExecuteChangeStringValue(arg);
        }

        public override void ExecuteChangeNumberValue(float arg)
        {
            if (!SettingItem.Initiated)
                return;
            base.ExecuteChangeNumberValue(arg);
        }

        public override void ExecuteChangeBoolValue(bool arg)
        {
            if (!SettingItem.Initiated)
                return;
            base.ExecuteChangeBoolValue(arg);
        }

        public override void ExecuteLoadValue()
        {
            if (toggleComponent == null)
                toggleComponent = GetComponent<Toggle>();
            // Before the view has its view model (the first enable) only the Toggle is found; the
            // first load comes with KernelLoaded.
            if (SettingItem != null)
                base.ExecuteLoadValue();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            ExecuteLoadValue();
        }

        protected override void OnEnable()
        {
            ExecuteLoadValue();
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (SettingItem != null)
                SettingItem.Initiated = false;
        }

    }
}
