/*
 * Keeps a list of setting view models, built from a JSON table of defaults and from values stored
 * with ES2 in one file, one tag per setting. Setup must run after ValueLoaderService is injected
 * and before any lookup. It loads the defaults and choice tables, builds a view model for each
 * stored tag that still has a default, then creates, stores and adds each default not yet stored,
 * and finally sets Initialized. Each model takes its type from the defaults' "type" field. Its
 * value comes from the stored tag when there is one, otherwise from the defaults' "value" field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimpleJSON;
using uFrame.IOC;
using uFrame.MVVM;
using UnityEngine;

namespace Draterex
{
    public class SettingsService : SettingsServiceBase
    {
        public bool setup;
        public bool debug;

        /// <summary>
        /// Becomes true only at the very end of Setup, after all settings have been built.
        /// </summary>
        [HideInInspector]
        public bool Initialized;

        [Inject]
        [HideInInspector]
        public ValueLoaderService ValueLoaderService;

        /// <summary>
        /// Filled only by Setup. Lookups scan it in order and return the first entry whose
        /// SettingID matches, so an unknown name yields null.
        /// </summary>
        private readonly List<SettingViewModel> settings = new List<SettingViewModel>();

        private readonly string _fileName = "Settings";
        private ES2Data settingData;
        private ES2Data settingTypes;
        private ES2Settings _saveSetting;

        private JSONNode defaultSettings;
        private JSONNode _settingChoices;

        /// <summary>
        /// With refreshValue true, the found model's value is reloaded from storage or defaults
        /// before it is returned. A null result is returned unchanged.
        /// </summary>
        public SettingViewModel GetSetting(string settingName, bool refreshValue = false)
        {
            var outSetting = FindSetting(settingName);
            if (!refreshValue || outSetting == null) return outSetting;

            return RefreshSetting(outSetting);
        }

        /// <summary>
        /// Returns the entry at index in the choice list stored under settingName in the
        /// SettingsChoices table, or null when that name has no entry.
        /// </summary>
        public JSONNode GetSettingChoice(string settingName, int index)
        {
            var choiceNode = _settingChoices[settingName];

            if (choiceNode != null)
            {
                return choiceNode.AsArray[index];
            }

            return null;
        }

        private SettingViewModel FindSetting(string settingName)
        {
            if (debug)
            {
                Debug.Log("Finding setting " + settingName);
                Debug.Log("found " + settings.FirstOrDefault(setting => setting.SettingID == settingName)?.Identifier);
            }

            return settings.FirstOrDefault(setting => setting.SettingID == settingName);
        }

        /// <summary>
        /// Overwrites only the value field that matches the setting's Type and returns the same
        /// instance. A Type outside these three cases leaves the model untouched.
        /// </summary>
        public SettingViewModel RefreshSetting(SettingViewModel setting)
        {
            switch (setting.Type)
            {
                case SettingType.Number: setting.NumberValue = LoadNumberValue(setting.SettingID); break;
                case SettingType.String: setting.StringValue = LoadStringValue(setting.SettingID); break;
                case SettingType.Bool: setting.BoolValue = LoadBoolValue(setting.SettingID); break;
            }

            return setting;
        }

        /// <summary>
        /// Reads the tag whose key joins the file name and setting name, e.g. "Settings?tag=Volume"
        /// for Volume. With no such tag it falls back to the defaults' value field, so Setup must
        /// have loaded the defaults first.
        /// </summary>
        private float LoadNumberValue(string settingName)
        {
            if (ES2.Exists(_fileName + "?tag=" + settingName))
                return ES2.Load<float>(_fileName + "?tag=" + settingName);

            return defaultSettings[settingName]["value"].AsFloat;
        }

        private string LoadStringValue(string settingName)
        {
            if (ES2.Exists(_fileName + "?tag=" + settingName))
                return ES2.Load<string>(_fileName + "?tag=" + settingName);

            return defaultSettings[settingName]["value"];
        }

        private bool LoadBoolValue(string settingName)
        {
            if (ES2.Exists(_fileName + "?tag=" + settingName))
                return ES2.Load<bool>(_fileName + "?tag=" + settingName);

            return defaultSettings[settingName]["value"].AsBool;
        }

        private SettingViewModel CreateSetting(string settingName)
        {
            var newSetting = this.CreateViewModel<SettingViewModel>();
            newSetting.SettingID = settingName;
            newSetting.Identifier = settingName;

            var settingType = (string)defaultSettings[settingName]["type"];

            // Enum.Parse matches case-sensitively here, so "Number" gives SettingType.Number,
            // while a name not in the enum throws.
            newSetting.Type = (SettingType)Enum.Parse(typeof(SettingType), settingType);

            RefreshSetting(newSetting);

            return newSetting;
        }

        public void SaveSetting(SettingViewModel setting, float value)
        {
            if (debug)
            {
                Debug.Log(String.Format("Saving setting {0} value: {1}", setting.SettingID, value));
            }
            ES2.Save(value, _fileName + "?tag=" + setting.SettingID);
        }

        public void SaveSetting(SettingViewModel setting, bool value)
        {
            if (debug)
            {
                Debug.Log(String.Format("Saving setting {0} value: {1}", setting.SettingID, value));
            }
            ES2.Save(value, _fileName + "?tag=" + setting.SettingID);
        }

        public void SaveSetting(SettingViewModel setting, string value)
        {
            if (debug)
            {
                Debug.Log(String.Format("Saving setting {0} value: {1}", setting.SettingID, value));
            }
            ES2.Save(value, _fileName + "?tag=" + setting.SettingID);
        }

        /// <summary>
        /// Writes whichever value field matches the Type. Other types write nothing.
        /// </summary>
        public void SaveSetting(SettingViewModel setting)
        {
            switch (setting.Type)
            {
                case Draterex.SettingType.Bool: SaveSetting(setting,setting.BoolValue); break;
                case Draterex.SettingType.Number: SaveSetting(setting,setting.NumberValue); break;
                case Draterex.SettingType.String: SaveSetting(setting,setting.StringValue); break;
            }
        }

        public override void Setup()
        {
            base.Setup();

            defaultSettings = ValueLoaderService.GetObject("Settings");
            _settingChoices = ValueLoaderService.GetObject("SettingsChoices");

            var savedSettings = new List<string>();

            // Collects every tag already stored in the file. When the file is absent the list
            // stays empty and every default is treated as new.
            if (ES2.Exists(_fileName))

            {
                savedSettings.AddRange(ES2.GetTags(_fileName));
            }

            if (savedSettings.Count > 0)
            {
                foreach (var savedSetting in savedSettings)
                {
                    // Each saved tag needs a matching entry in the defaults, since its type is
                    // taken from there and not from the save file; a tag no longer among them is
                    // skipped.
                    if (defaultSettings[savedSetting] == null)
                        continue;
                    settings.Add(CreateSetting(savedSetting));
                }
            }

            // The cast assumes the defaults' root is a JSON object, because its keys are iterated
            // below.
            var defaultClass = (JSONClass)defaultSettings;

            // Looks for defaults that were never stored, whatever the number of saved tags.
            if (defaultClass.keys.Any(key => !savedSettings.Contains(key)))
            {
                if (debug)
                {
                    Debug.Log("keys: " + defaultClass.keys.Count);
                }

                foreach (string key in defaultClass.keys)
                {
                    if (savedSettings.Contains(key))
                    {
                        continue;
                    }

                    if (debug)
                    {
                        Debug.Log("new setting name: " + key);
                    }
                    var setting = CreateSetting(key);
                    // Storing each new default right away means the next Setup finds it among the
                    // saved tags and reads it back from storage.
                    SaveSetting(setting);
                    settings.Add(setting);
                }
            }

            Initialized = true;
        }
    }
}
