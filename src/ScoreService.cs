using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Draterex
{
    /// <summary>
    /// Collects per-owner, per-tag points while a session is open and keeps the best total per
    /// level, in memory and in the "Scores" save file.
    /// </summary>
    public class ScoreService : ScoreServiceBase
    {
        [uFrame.IOC.Inject]
        [HideInInspector]
        public ValueLoaderService ValueLoaderService;
        [uFrame.IOC.Inject]
        [HideInInspector]
        public LevelSelectService LevelSelectService;
        private bool _collecting;
        public bool debug;
        private string _currentSession;
        private readonly Dictionary<string, ScoreViewModel> _scoreDictionary = new Dictionary<string, ScoreViewModel>();
        private readonly Dictionary<string, int> _highScoreDictionary = new Dictionary<string, int>();
        private readonly List<ScoreViewModel> _scoreList = new List<ScoreViewModel>();
        private readonly List<ScoreViewModel> _currentScores = new List<ScoreViewModel>();
        public bool useLeaderboards;
        private readonly Dictionary<string, int> _scoreValues = new Dictionary<string, int>();

        /// <summary>
        /// Loads every saved high score into memory. Each tag in the "Scores" file is a level name
        /// and its value is the best score.
        /// </summary>
        private void Awake() {
            if (ES2.Exists("Scores")) {
                var data = ES2.LoadAll("Scores");
                var tags = data.GetTags();
                for (var i = 0; i < tags.Length; i++) {
                    // Add throws on a duplicate key. That is safe here because the dictionary is
                    // empty at Awake and the tags in one file are distinct.
                    _highScoreDictionary.Add(tags[i], data.Load<int>(tags[i]));
                }
            }
        }

        public override void KernelLoaded() {
            base.KernelLoaded();
            GetScoreValues();
        }

        private void GetScoreValues() {
            // Injection may not have happened yet. This polls every 0.1 s until the loader is
            // present, and it never stops polling if injection never comes.
            if (ValueLoaderService == null) {
                Invoke("GetScoreValues", 0.1f);
                return;
            }
            // "Scores" maps each event tag to its base point value. The cast result is used
            // without a null check.
            var scoreValuesObj = ValueLoaderService.GetObject("Scores") as SimpleJSON.JSONClass;
            foreach (var key in scoreValuesObj.keys) {
                _scoreValues.Add(key, scoreValuesObj[key].AsInt);
            }
        }

        private bool CheckHighScore(int score, string owner) {
            return false;
        }

        public override void ScoreEventHandler(ScoreEvent data)
        {
            base.ScoreEventHandler(data);
            if (debug) print("Score event from " + data.Owner + ", tag: " + data.Tag + ", count: " + data.Count);
            // Events that arrive outside a started session are ignored.
            if (!_collecting) {
                return;
            }
            if (debug) print("collecting ");
            var score = GetScore(data.Owner);
            // Tags and Scores are parallel lists, so index i in Tags names the total at index i in
            // Scores.
            var scoreIndex = score.Tags.IndexOf(data.Tag);
            if (scoreIndex < 0) {
                score.Tags.Add(data.Tag);
                score.Scores.Add(0);
                scoreIndex = score.Tags.Count - 1;
            }
            // The base value is scaled by the multiplier and then floored. For example, 15 × 1.5 =
            // 22.5 becomes 22. A tag missing from the value table throws KeyNotFoundException.
            var plusScore = Mathf.FloorToInt(_scoreValues[data.Tag]*score.CurrentMultiplier);
            score.Scores[scoreIndex] += plusScore;
            // Score is the running sum of all the per-tag entries.
            score.Score += plusScore;
        }

        public void StartScoreSession(string sessionTag) {
            if (debug) Debug.Log("Start score session " + sessionTag);
            // Resets the owners used last session before dropping them from the active list. The
            // view models stay in _scoreList, so bound views keep their instances.
            foreach (var scoreInfo in _currentScores) {
                scoreInfo.Score = 0;
                scoreInfo.Scores.Clear();
                scoreInfo.Tags.Clear();
                scoreInfo.Multipliers.Clear();
            }
            _currentScores.Clear();
            _collecting = true;
            _currentSession = sessionTag;
        }
        public void FinishScoreSession(string sessionTag) {
            if (debug) Debug.Log("Finish score session " + sessionTag);
            _collecting = false;
            // Only "Player 1" counts toward the level high score. A level not seen before is
            // stored even when its score is 0.
            var levelName = LevelSelectService.GetCurrentLevel().Name;
            var score = GetScore("Player 1");
            if (_highScoreDictionary.ContainsKey(levelName)) {
                // A tie does not count as a new high score, so nothing is saved and nothing is
                // submitted.
                if (_highScoreDictionary[levelName] < score.Score) {
                    _highScoreDictionary[levelName] = score.Score;
                    SetHighScore(levelName, score.Score);
                }
            } else {
                _highScoreDictionary.Add(levelName,score.Score);
                SetHighScore(levelName, score.Score);
            }
            if (!debug) {
                return;
            }
            for (var i = 0; i < _currentScores.Count; i++) {
                var scoreModel = _currentScores[i];
                Debug.Log(string.Format("Score for {0}:", scoreModel.Owner));
                for (var j = 0; j < scoreModel.Scores.Count; j++) {
                    Debug.Log(string.Format("{0}:{1}", scoreModel.Tags[j], scoreModel.Scores[j]));
                }
            }
        }
        private void SetHighScore(string level, int score) {
            if (debug) print("new highscore for " + level + ": " + score);
            // The key is the "Scores" file plus the level name as a tag, which matches the tags
            // that Awake reads back.
            ES2.Save(score,_saveKeyPrefix+level);
            if (useLeaderboards) {
                UM_GameServiceManager.Instance.SubmitScore(level, score);
            }
        }

        /// <summary>
        /// Returns the active model for an owner. A known owner is reactivated, and an unknown
        /// owner gets a new model.
        /// </summary>
        public ScoreViewModel GetScore(string owner)
        {
            var score = _currentScores.FirstOrDefault(scoreInfo => scoreInfo.Owner == owner);
            if (score == null) {
                score = _scoreList.FirstOrDefault(scoreInfo => scoreInfo.Owner == owner);
                if (score != null) _currentScores.Add(score);
            }
            // A model created here goes into _scoreList and _currentScores, so the next session
            // start resets it.
            if (score == null) {
                score = CreateScore(owner);
                _currentScores.Add(score);
            }
            return score;
        }

        private ScoreViewModel CreateScore(string owner) {
            var score = this.CreateViewModel<ScoreViewModel>();
            score.Owner = owner;
            // A multiplier of 1 leaves the base tag values unscaled.
            score.CurrentMultiplier = 1;
            _scoreList.Add(score);
            return score;
        }

        private readonly string _saveKeyPrefix = "Scores?tag=";
    }
}
