/*
 * Runs a level selection screen where each level stands for a girl. Once LevelSelectService is
 * injected, the manager's level list is filled from it. The next and previous buttons, or the
 * character selector, move an index through that list, and ChangeFocus shows the focused level's
 * name, settings and completion. The chosen decal is saved with ES2 whenever it changes and
 * restored in Awake. SelectLevel writes both indexes into the focused level's settings and opens
 * that level.
 */
using System.Collections;
using System.Collections.Generic;
using Invert.StateMachine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Draterex
{
    public class GirlSelection : GirlSelectionBase
    {

        [HideInInspector]
        [Inject]
        public LevelSelectService LevelSelectService;
        private int _girlIndex;
        private int _decalIndex;
        private LevelViewModel _levelFocus;

        public bool debug;
        public Text nameText;
        public CharacterSelection charSelection;
        public CharacterSelection decalSelection;
        public List<Text> extraInfo = new List<Text>();
        public GameObject passedIcon;
        private string _saveKeyPrefix = "data?tag=";

        private void Awake()
        {
            var decal = 0;
            // Without a saved decal, the selector starts at 0.
            if ( ES2.Exists(_saveKeyPrefix + "decal"))
            {
                decal = ES2.Load<int>(_saveKeyPrefix + "decal");
            }

            decalSelection.UpdateSelection(decal);
        }

        protected override IEnumerator Start()
        {
            // Handlers are attached in Start and removed in OnDestroy.
            decalSelection.onSelectionChange += OnDecalChanged;
            charSelection.onSelectionChange += OnSelectionChanged;
            return base.Start();
        }

        private void OnDecalChanged(int selection)
        {
            ES2.Save(selection, _saveKeyPrefix + "decal");
        }

        protected override void OnDestroy()
        {
            charSelection.onSelectionChange -= OnSelectionChanged;
            decalSelection.onSelectionChange -= OnDecalChanged;
            base.OnDestroy();
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            SetLevels();
        }



        private void OnSelectionChanged(int selection)
        {
            // Selections made before the manager exists are ignored and leave the index unchanged.
            if (LevelSelectManager == null)
                return;

            _girlIndex = selection;
            ChangeFocus();
        }


        private void SetLevels()
        {
            if (debug) Debug.Log("Setting levels");
            // Retries every 0.1 s until the service has been injected.
            if (LevelSelectService == null)
            {
                Invoke("SetLevels", .1f);
                return;
            }

            // Clears the list before adding, so a repeated call does not duplicate levels.
            LevelSelectManager.Levels.Clear();
            LevelSelectManager.Levels.AddRange(LevelSelectService.GetLevels());

            ChangeFocus();
        }






        public override void LevelsOnAdd(LevelViewModel arg1)
        {
        }

        public override void LevelsOnRemove(LevelViewModel arg1)
        {
        }

        public void NextGirl()
        {
            // Stops at the last level without wrapping; PreviousGirl likewise stops at 0.
            if ( _girlIndex < LevelSelectManager.Levels.Count - 1)
            {
                _girlIndex++;
                ChangeFocus();
            }
        }

        private void ChangeFocus()
        {
            if (debug)
                Debug.Log("Girl index: " + _girlIndex);

            // Text and settings are rewritten only when the focused level changes. The list must
            // hold a level at _girlIndex, and its settings must be PRallySceneSettings.
            if ( _levelFocus != LevelSelectManager.Levels[_girlIndex])
            {
                _levelFocus = LevelSelectManager.Levels[_girlIndex];

                if (debug) Debug.Log(string.Format("Level Focus changed to {0}", _levelFocus.Name));

                nameText.text = _levelFocus.Name;

                var settings = _levelFocus.Settings as PRallySceneSettings;

                // Needs at least two extraInfo texts; the first shows the max score with an s
                // suffix.
                extraInfo[0].text = settings.MaxScore.ToString() + "s";
                extraInfo[1].text = settings.MaxPowerups.ToString();
            }

            // The completion icon is refreshed on every call, even when the level is the same.
            passedIcon.SetActive(_levelFocus.Completed);
        }

        public void PreviousGirl()
        {
            if( _girlIndex > 0)
            {
                _girlIndex--;
                ChangeFocus();
            }
        }

        public void SelectLevel()
        {
            var settings = (_levelFocus.Settings as PRallySceneSettings);

            // Stores both indexes on the focused level's settings before the level is opened.
            settings.GirlIndex = _girlIndex;
            settings.DecalIndex = decalSelection.selection;


            LevelSelectService.OpenLevel(_levelFocus);
        }
    }

}
