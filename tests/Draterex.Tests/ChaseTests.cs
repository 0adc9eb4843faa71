/*
 * Plays the chase scene end to end in one test, so each step runs on the state the previous one
 * left. The heart icon's colour shows which actor holds the girl, and an uninterrupted hold wins.
 * Point popups come out of a pool and go back to it, and the end screen's restart reloads the
 * scene with a new GameManager before quit is checked.
 */
using Example;
using UnityEngine;
using Xunit;

namespace Draterex.Tests
{
    public class ChaseTests
    {
        [Fact]
        public void ActorsTakeTheGirlAndRamTheTargetUntilOneHoldsItToVictoryThenPointsRestartAndQuit()
        {
            using (var play = new Play(scene: Scenes.Chase))
            {
                // Kept so that, after the restart, the test can show that the scene reload
                // replaced the singleton.
                var manager = GameManager.Instance;
                const string heart = "show Chase/UIDynamic/Icons/UIHeart", victory = "show Chase/UIDynamic/Victory";
                Assert.Contains("colour: " + Color.red, play.Run("collide Chase/Actors/Enemy1 Chase/Girl 5", heart));

                // The player rams Enemy1, the target it chases: within the immunity time (1 s) the
                // target stays, after it the player takes it.
                Assert.Contains("colour: " + Color.red, play.Run("frames 64", "collide Chase/Actors/Player Chase/Actors/Enemy1 5", heart));
                // One more frame puts this second ram at 65 frames, just over 1 s at 1/64 s per
                // frame, so the player takes the target.
                Assert.Contains("colour: " + Color.blue, play.Run("frames 1", "collide Chase/Actors/Player Chase/Actors/Enemy1 5", heart));

                // Held for the maximum score time (30 s), the target wins.
                Assert.Contains("Victory inactive", play.Run("frames 1910", victory));
                // The take plus 1910 frames stays short of 30 s (1920 frames); 20 more frames
                // cross it and the victory panel shows.
                Assert.Contains("Victory active at (0.0, 0.0, 0.0)\n  text: Player wins!", play.Run("frames 20", victory));

                Assert.Contains("PointsPopup1 active at (1.0, 2.0, 0.0)\n  Text: 50", play.Run("send Chase/GameManager GetPoints 1,2,0 50 green 30", "show Chase/UIDynamic/PointsPopup1"));
                // 64 frames later the popup is back in UIPool and inactive, and the next GetPoints
                // reuses the same PointsPopup1 with the new value.
                Assert.Contains("PointsPopup1 inactive", play.Run("frames 64", "show Chase/UIPool/PointsPopup1"));
                Assert.Contains("Text: 75", play.Run("send Chase/GameManager GetPoints 0,0,0 75 green 30", "show Chase/UIDynamic/PointsPopup1"));

                Assert.Contains("Scene loaded: ChaseScene", play.Run("send Chase/UIStatic/EndScreen RestartGame", "frames 1"));
                Assert.Contains("Victory inactive", play.Run(victory));
                Assert.True(GameManager.Instance != null && GameManager.Instance != manager);

                Assert.Contains("Application.Quit", play.Run("send Chase/UIStatic/EndScreen QuitGame"));
                Assert.True(play.Game.Quit);
                // Covers the whole run: no exception and no message sent to an object without a
                // handler.
                Assert.DoesNotContain("Exception", play.Log);
                Assert.DoesNotContain("has no receiver", play.Log);
            }
        }
    }
}
