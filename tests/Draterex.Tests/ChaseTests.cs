using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Draterex.Tests
{
    public class ChaseTests
    {
        static Transform Find(string path) { return Host.Find(path).transform; }

        [Fact]
        public void ChaseManagerShowsDistancePointsAndVictoryThenRestartsAndQuits()
        {
            using (var play = new Play(scene: Scenes.Chase))
            {
                var manager = GameManager.Instance;
                Assert.True(manager != null && manager == Find("Chase/GameManager").GetComponent<GameManager>());
                Assert.Null(Host.Find("Chase/SecondManager"));

                var enemy = Find("Chase/Actors/Enemy1");
                manager.ChangeEnemyTarget(enemy, Color.red);
                Assert.Contains("Distance: 10", play.Run("frames 1", "show Chase/UIDynamic/Icons/UIHeart"));
                enemy.position = new Vector3(0, 0, 25);
                Assert.Contains("Distance: 25", play.Run("frames 1", "show Chase/UIDynamic/Icons/UIHeart"));
                var cycle = play.Run("frames 320").Split("SendMessage ChangeWayPoint has no receiver").Length - 1;
                Assert.Equal(1, cycle);

                manager.GetPoints(new Vector3(1, 2, 0), 50, Color.green, 30);
                var popup = Find("Chase/UIDynamic/PointsPopup1");
                Assert.Contains("PointsPopup1 active at (1.0, 2.0, 0.0)", play.Run("show Chase/UIDynamic/PointsPopup1"));
                Assert.Equal(30, popup.GetComponentInChildren<Text>().fontSize);
                Assert.Contains("PointsPopup1 inactive", play.Run("send Chase/UIDynamic/PointsPopup1 DespawnUI", "show Chase/UIPool/PointsPopup1"));
                manager.GetPoints(Vector3.zero, 75, Color.green, 30);
                Assert.Same(popup, Find("Chase/UIDynamic/PointsPopup1"));
                Assert.Contains("Text: 75", play.Run("show Chase/UIDynamic/PointsPopup1"));

                manager.EndGame(Color.yellow, "Victory!");
                Assert.Contains("Victory active at (0.0, 0.0, 0.0)\n  text: Victory!", play.Run("show Chase/UIDynamic/Victory"));
                Assert.Contains("Scene loaded: ChaseScene", play.Run("send Chase/UIStatic/EndScreen RestartGame", "frames 1"));
                Assert.Contains("Victory inactive", play.Run("show Chase/UIDynamic/Victory"));
                Assert.True(GameManager.Instance != null && GameManager.Instance != manager);

                Assert.Contains("Application.Quit", play.Run("send Chase/UIStatic/EndScreen QuitGame"));
                Assert.True(play.Game.Quit);
                Assert.DoesNotContain("Exception", play.Log);
            }
        }

        [Fact]
        public void ANewTargetIsTakenOnlyWhenNoneIsSetOrTheImmunityTimeHasPassed()
        {
            using (var play = new Play(scene: Scenes.Chase))
            {
                var manager = GameManager.Instance;
                var heart = Host.Find("Chase/UIDynamic/Icons/UIHeart").GetComponent<Image>();
                var distance = Host.Find("Chase/UIDynamic/Icons/UIHeart/Distance");
                manager.ChangeEnemyTarget(Find("Chase/Actors/Player"), Color.red);
                Assert.Equal(Color.red, heart.color);
                Assert.True(distance.activeSelf);

                manager.ChangeEnemyTarget(Find("Chase/Actors/Enemy2"), Color.blue);
                play.Run("frames 64");
                manager.ChangeEnemyTarget(Find("Chase/Actors/Enemy2"), Color.blue);
                Assert.Equal(Color.red, heart.color);

                play.Run("frames 1");
                manager.ChangeEnemyTarget(Find("Chase/Actors/Enemy2"), Color.blue);
                Assert.Equal(Color.blue, heart.color);
                Assert.False(distance.activeSelf);
            }
        }
    }
}
