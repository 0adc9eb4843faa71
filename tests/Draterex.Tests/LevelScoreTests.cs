/*
 * Checks level selection, the level list and saved passes, and the score and stat services. Each
 * test opens the level selection menu through Levels, and passing an existing play.Data folder to
 * Levels starts a second game on the same saved files, which is how persistence is checked. Events
 * go straight onto the kernel's event aggregator. Race replays the event sequence one race
 * produces, so the high score and stats files can be read back with Saved.
 */
using System.IO;
using System.Linq;
using uFrame.Kernel;
using Xunit;

namespace Draterex.Tests
{
    public class LevelScoreTests
    {
        /// <summary>
        /// 60 frames let a menu transition finish before the next command runs.
        /// </summary>
        const string Wait = "frames 60";

        // Starts the game (on a data folder, when given) and opens the level selection menu.
        static Play Levels(string data = null)
        {
            // Even when data is null the harness has a data folder, read back through play.Data.
            var play = new Play(data);
            play.Run("click Menu/Main/Buttons/Levels", Wait);
            return play;
        }

        /// <summary>
        /// Resolved from the kernel container on each call, so it returns the service of the
        /// running game.
        /// </summary>
        static T Service<T>() where T : class { return uFrameKernel.Container.Resolve<T>(); }
        static void Publish(object evt) { uFrameKernel.EventAggregator.Publish(evt); }
        /// <summary>
        /// Each call publishes one tagged score event with Count 1 for the given owner.
        /// </summary>
        static void Score(string tag, string owner = "Player 1") { Publish(new ScoreEvent { Owner = owner, Tag = tag, Count = 1 }); }
        /// <summary>
        /// Function picks how the stored value changes; Session marks a stat tied to an open
        /// collection.
        /// </summary>
        static void Stat(string name, float value, ValueType type, StatEventType function, bool session = false)
        {
            Publish(new StatEvent { Name = name, Value = value, ValueType = type, Function = function, Session = session });
        }
        /// <summary>
        /// Opens or closes the stat collection named by the event name; Race uses gameOverLily.
        /// </summary>
        static void Collect(string session, bool active) { Publish(new StatCollectionActivation { Active = active, EventName = session }); }
        /// <summary>
        /// Reads a saved file whole from the game's data folder.
        /// </summary>
        static string Saved(Play play, string file) { return File.ReadAllText(Path.Combine(play.Data, file)); }

        // A race of the current level as the game core runs it: a score session and the stats.
        static void Race(int carries, float time)
        {
            // Order matters: carries count only while the score session is open, and the stats go
            // out while the gameOverLily collection is active, before it closes.
            var scores = Service<ScoreService>();
            scores.StartScoreSession("Lily");
            Collect("gameOverLily", true);
            for (var i = 0; i < carries; i++) Score("Carry");
            scores.FinishScoreSession("Lily");
            Stat("game_time", time, ValueType.Float, StatEventType.Additive);
            // AnalyticsOnly stats never reach Stats.txt, as the stat tests check.
            Stat("player_score", carries, ValueType.Int, StatEventType.AnalyticsOnly);
            Collect("gameOverLily", false);
        }

        [Fact]
        public void GirlAndDecalSelectorsChangeTheLevelShownAndTheDecalIsKept()
        {
            using (var play = Levels())
            {
                var lily = play.Run("show Menu/Levels/Selection");
                // Lily's details show with seconds added to MaxScore.
                Assert.Contains("Name: Lily", lily);
                Assert.Contains("MaxScore: 30s", lily);
                Assert.Contains("Powerups: 3", lily);
                var rose = play.Run("click Menu/Levels/Selection/Girls/Next", "click Menu/Levels/Selection/Girls/Next", "show Menu/Levels/Selection");
                Assert.Contains("Name: Rose", rose);
                Assert.Contains("MaxScore: 60s", rose);
                Assert.Contains("Powerups: 5", rose);
                Assert.Contains("Name: Lily", play.Run("click Menu/Levels/Selection/Girls/Previous", "show Menu/Levels/Selection"));
                play.Run("click Menu/Levels/Selection/Decals/Next", "click Menu/Levels/Selection/Decals/Next");
                // Two Next clicks leave decal index 2, and the data file holds it at once, before
                // any race.
                Assert.Contains("\"decal\": 2", Saved(play, "data"));
                // A second game on the same data folder shows the saved decal and hides Decal0.
                using (var again = Levels(play.Data))
                {
                    Assert.Contains("Decal2 active", again.Run("show Menu/Levels/Selection/Decals/Decal2"));
                    Assert.Contains("Decal0 inactive", again.Run("show Menu/Levels/Selection/Decals/Decal0"));
                }
            }
        }

        [Fact]
        public void TheChosenLevelOpensItsSceneWithTheGirlAndDecal()
        {
            using (var play = Levels())
            {
                play.Run("click Menu/Levels/Selection/Girls/Next", "click Menu/Levels/Selection/Decals/Next");
                var opened = play.Run("click Menu/Levels/Selection/Go", "frames 90", "show Race/MenuManager");
                // The log must show the menu scene unloaded before the race scene loaded.
                Assert.True(opened.IndexOf("Scene unloaded: MenuScene") < opened.IndexOf("Scene loaded: RaceScene"));
                Assert.Contains("CurrentScene = RaceScene", opened);
                // One Next click each chose Rose and decal 1, and both reach the race through the
                // level's PRallySceneSettings.
                var level = Service<LevelSelectService>().GetCurrentLevel();
                var settings = (PRallySceneSettings)level.Settings;
                Assert.Equal("Rose", level.Name);
                Assert.Equal(1, settings.GirlIndex);
                Assert.Equal(1, settings.DecalIndex);
            }
        }

        [Fact]
        public void TheTileOpensItsLevel()
        {
            using (var play = Levels())
            {
                // The tile is bound to Rose while the selection shows Lily, so clicking it opens
                // Rose.
                Assert.Contains("Name = Rose", play.Run("show Menu/Levels/Tile"));
                Assert.Contains("Scene loaded: RaceScene", play.Run("click Menu/Levels/Tile", "frames 90"));
                Assert.Equal("Rose", Service<LevelSelectService>().GetCurrentLevel().Name);
            }
        }

        [Fact]
        public void APassedLevelIsSavedAndShowsItsIcon()
        {
            using (var play = Levels())
            {
                Assert.Contains("Passed inactive", play.Run("show Menu/Levels/Selection/Passed"));
                play.Run("click Menu/Levels/Selection/Go", "frames 90");
                // PassedLevel marks the current level, Lily, and writes passed_Lily to the data
                // file at once.
                Service<LevelSelectService>().PassedLevel();
                Assert.Contains("\"passed_Lily\": true", Saved(play, "data"));
                using (var again = Levels(play.Data))
                {
                    Assert.Contains("Passed active", again.Run("show Menu/Levels/Selection/Passed"));
                    // The passed icon follows the selected level, and Rose has not been passed.
                    Assert.Contains("Passed inactive", again.Run("click Menu/Levels/Selection/Girls/Next", "show Menu/Levels/Selection/Passed"));
                }
            }
        }

        [Fact]
        public void TheLevelListIsBuiltFromTheDataAndTheSavedPasses()
        {
            // A fresh folder whose data file passes only Rose, so Completed must come from the
            // saved file.
            var data = Path.Combine(Path.GetTempPath(), "draterex-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "data"), "{ \"passed_Rose\": true }");
            using (var play = new Play(data))
            {
                var levels = Service<LevelSelectService>().GetLevels().Cast<PRallyLevelViewModel>().ToList();
                Assert.Equal(new[] { "Lily", "Rose" }, levels.Select(l => l.Name));
                var rose = levels[1];
                // Rose is number 2 in group City with 4 competitors and a 60 s maximum score;
                // Completed comes from passed_Rose.
                Assert.Equal(("RaceScene", 4, 60f, 2, "City", true), (rose.SceneName, rose.Competitors, rose.MaxScore, rose.Number, rose.Group, rose.Completed));
                Assert.False(levels[0].Completed);
                var settings = (PRallySceneSettings)rose.Settings;
                // The scene settings carry the same 60 s maximum and allow 5 powerups.
                Assert.Equal((60, 5), (settings.MaxScore, settings.MaxPowerups));
            }
            // Removed only after the using block has disposed the game.
            Directory.Delete(data, true);
        }

        [Fact]
        public void ScoresCountOnlyInAnOpenSessionWithTheMultiplierFloored()
        {
            using (var play = Levels())
            {
                var scores = Service<ScoreService>();
                // Sent before any session is open, so it counts for nothing.
                Score("Push");
                scores.StartScoreSession("Lily");
                var player = scores.GetScore("Player 1");
                player.CurrentMultiplier = 1.5f;
                Score("Speed");
                Score("Speed");
                // Counts for Driver 1 alone and leaves Player 1's score and tags untouched.
                Score("Push", "Driver 1");
                // Two Speed scores under a 1.5 multiplier give 14, with the multiplier's result
                // floored; Tags lists Speed once though it scored twice.
                Assert.Equal(14, player.Score);
                Assert.Equal(new[] { "Speed" }, player.Tags);
                scores.FinishScoreSession("Lily");
                // Sent after the session finished, so the score stays 14, and the TotalScore label
                // shows it.
                Score("Steal");
                Assert.Equal(14, player.Score);
                Assert.Contains("text: 14", play.Run("show Menu/Levels/TotalScore"));
                scores.StartScoreSession("Lily");
                // A new session resets every owner's score to 0, Driver 1's included.
                Assert.Equal(0, player.Score);
                Assert.Equal(0, scores.GetScore("Driver 1").Score);
            }
        }

        [Fact]
        public void TheHighScoreIsKeptUnlessANewScoreBeatsIt()
        {
            using (var play = Levels())
            {
                Race(5, 1f);
                Race(2, 1f);
                // The Scores file keeps the best, 5, rather than the later 2.
                Assert.Contains("\"Lily\": 5", Saved(play, "Scores"));
                Race(5, 1f);
                // Equalling the high score does not submit it again, so only one score 5
                // submission is logged.
                Assert.Equal(1, play.Log.Split('\n').Count(l => l.Contains("score 5 submitted")));
                using (var again = Levels(play.Data))
                {
                    // The second game loads 5 from the file, so 4 keeps it and 6 replaces it.
                    Race(4, 1f);
                    Assert.Contains("\"Lily\": 5", Saved(play, "Scores"));
                    Race(6, 1f);
                    Assert.Contains("\"Lily\": 6", Saved(play, "Scores"));
                }
            }
        }

        [Fact]
        public void RaceStatsAreSavedToTheStatsFileButAnalyticsOnlyOnesAreNot()
        {
            using (var play = Levels())
            {
                Race(3, 12.5f);
                Race(1, 2f);
                var stats = Saved(play, "Stats.txt");
                // game_time is Additive: 12.5 + 2 = 14.5 across the two races.
                Assert.Contains("\"game_time\": 14.5", stats);
                Assert.DoesNotContain("player_score", stats);
            }
        }

        [Fact]
        public void EachStatFunctionChangesTheStoredValueItsWay()
        {
            using (var play = Levels())
            {
                // Sent before any collection is active.
                Stat("player_score", 1f, ValueType.Int, StatEventType.AnalyticsOnly);
                Collect("test", true);
                foreach (var v in new[] { 4f, 3f })
                {
                    // game_time is a session stat: 4 + 3 = 7 while the test collection is active.
                    Stat("game_time", v, ValueType.Float, StatEventType.Additive, true);
                    Stat("player_score", v, ValueType.Int, StatEventType.AnalyticsOnly);
                    // Additive sums 4 + 3 = 7, and AddOne counts the two calls and ignores the
                    // value, giving 2.
                    Stat("added", v, ValueType.Int, StatEventType.Additive);
                    Stat("counted", v, ValueType.Int, StatEventType.AddOne);
                    // ReplaceLower keeps the higher value: 4 stays when 3 arrives.
                    Stat("highest", v, ValueType.Float, StatEventType.ReplaceLower);
                    // ReplaceHigher keeps the lower value: 5, then 4, then 4, then 3 leaves 3.
                    Stat("lowest", v + 1, ValueType.Int, StatEventType.ReplaceHigher);
                    Stat("lowest", v, ValueType.Int, StatEventType.ReplaceHigher);
                }
                // An AnalyticsOnly game_time does not add to the stored 7.
                Stat("game_time", 1f, ValueType.Float, StatEventType.AnalyticsOnly);
                Collect("test", false);
                // Sent after the collection closes; player_score must still be missing from the
                // file.
                Stat("player_score", 1f, ValueType.Int, StatEventType.AnalyticsOnly);
                var stats = Saved(play, "Stats.txt");
                foreach (var saved in new[] { "\"added\": 7", "\"counted\": 2", "\"highest\": 4", "\"lowest\": 3", "\"game_time\": 7" })
                    Assert.Contains(saved, stats);
                Assert.DoesNotContain("player_score", stats);
            }
        }
    }
}
