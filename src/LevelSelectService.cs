// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.Kernel;
using SimpleJSON;
using UnityEngine;

namespace Draterex
{
    public class LevelSelectService : LevelSelectServiceBase
    {
        [HideInInspector]
        [Inject]
        public ValueLoaderService ValueLoaderService;

        [HideInInspector]
        [Inject("MenuManager")]
        public MenuManagerViewModel MenuManager;

        public bool debug = false;
        /// <summary>
        /// Filled once in Setup, in the order of the keys of the "Levels" object, so the indexes
        /// used by GetLevel and OpenLevel(int) are positions in this list.
        /// </summary>
        private List<LevelViewModel> _levels = new List<LevelViewModel>();
        private LevelViewModel _currentLevel;
        /// <summary>
        /// Combined with "passed_" and a level name to form the ES2 key whose mere existence marks
        /// that level as passed; CheckIfPassed, CreateLevel and PassedLevel all build the same key.
        /// </summary>
        private string _saveKeyPrefix = "data?tag=";

        public bool CheckIfPassed(string levelName)
        {
            if (ES2.Exists(_saveKeyPrefix + "passed_" + levelName))
                return true;
            return false;
        }

        public override void Setup()
        {
            base.Setup();
            // CreateLevels reads ValueLoaderService at this point, so that service must already be
            // able to return the "Levels" data when Setup runs.
            CreateLevels();
        }

        public LevelViewModel GetCurrentLevel()
        {
            // With no level opened yet, the first loaded level becomes current; if the list is
            // empty, this index throws ArgumentOutOfRangeException.
            if (_currentLevel == null)
                _currentLevel = _levels[0];

            return _currentLevel;
        }

        private void CreateLevels()
        {
            var levels = ValueLoaderService.GetObject("Levels") as JSONClass;
            foreach (var levelName in levels.keys)
            {
                _levels.Add(CreateLevel(levelName));
            }
        }

        public List<LevelViewModel> GetLevels()
        {
            return _levels;
        }

        public virtual LevelViewModel CreateLevel(string name)
        {
            // Each level reads its own "Levels:<name>" entry, e.g. name "A" reads "Levels:A" and
            // takes its scene, competitors, score_limit, number, group and max_powerups values.
            var level = this.CreateViewModel<PRallyLevelViewModel>();

            var lvlInfo = ValueLoaderService.GetObject("Levels:" + name);

            level.Name = name;
            level.SceneName = lvlInfo["scene"];
            level.Competitors = lvlInfo["competitors"].AsInt;
            level.MaxScore = lvlInfo["score_limit"].AsFloat;
            level.Number = lvlInfo["number"].AsInt;
            level.Group = lvlInfo["group"];
            level.Completed = ES2.Exists(_saveKeyPrefix + "passed_" + name);
            // The float score limit is cast to int for the settings, so 12.9 becomes 12.
            level.Settings = new PRallySceneSettings()
            {
                MaxScore = (int) level.MaxScore,
                MaxPowerups = lvlInfo["max_powerups"].AsInt
            };
            return level;
        }

        public LevelViewModel GetLevel(int levelNumber)
        {
            return _levels[levelNumber];
        }

        public void OpenLevel(int levelNumber)
        {
            OpenLevel(_levels[levelNumber]);
        }

        public void OpenLevel(string levelName)
        {
            // If no level has that name, FirstOrDefault returns null and that null is passed on as
            // the level to open.
            var level = _levels.FirstOrDefault(lev => lev.Name == levelName);
            OpenLevel(level);
        }

        public void PassedLevel()
        {
            // Uses the level last set by OpenLevel or GetCurrentLevel; the Exists check means the
            // save happens only the first time a level is passed.
            _currentLevel.Completed = true;
            if (!ES2.Exists(_saveKeyPrefix + "passed_" + _currentLevel.Name))
                ES2.Save(true, _saveKeyPrefix + "passed_" + _currentLevel.Name);
        }

        public void OpenLevel(LevelViewModel level)
        {
            // The level is stored before publishing so that GetCurrentLevel and PassedLevel refer
            // to it once the SceneTransition for its scene goes out.
            _currentLevel = level;
            if (debug)
                Debug.Log("Opening level " + level.Name + ", scene: " + level.SceneName);

            SceneTransition trans = new SceneTransition()
            {
                SceneName = level.SceneName
            };

            Publish(trans);
        }
    }
}
