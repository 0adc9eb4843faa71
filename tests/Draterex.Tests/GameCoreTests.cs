using Draterex;
using uFrame.Kernel;
using Xunit;

namespace Draterex.Tests
{
    public class GameCoreTests
    {
        [Fact]
        public void KernelLoadsTheFirstMenuOpensAndTheGameCoreViewBinds()
        {
            using (var play = new Play())
            {
                Assert.Contains("Kernel loaded", play.Log);
                var menu = play.Run("frames 40", "show Menu/MenuManager", "show Menu/Main");
                Assert.Contains("MenuStack = [SubMenuViewModel(Main)]", menu);
                Assert.Contains("MenuFocus = SubMenuViewModel(Main)", menu);
                Assert.Contains("State = MenuIdle", menu);
                play.Enter(Example.Scenes.Race);
                var shown = play.Run("show Race/GameCore");
                Assert.Contains("GameCoreView: GameCoreViewModel(", shown);
                Assert.Contains("GameState = GameSettingUp", shown);
                Assert.Contains("Paused = False", shown);
            }
        }

        [Fact]
        public void GameStateFollowsTheCommandsAndIgnoresTriggersWithoutTransition()
        {
            using (var play = new Play())
            {
                play.Enter(Example.Scenes.Race);
                Assert.Contains("GameState = GameSettingUp", play.Run("send Race/GameCore ExecuteStartGame", "show Race/GameCore"));
                Assert.Contains("GameState = GameReady", play.Run("send Race/GameCore ExecuteSetupGame", "show Race/GameCore"));
                Assert.Contains("GameState = GameOngoing", play.Run("send Race/GameCore ExecuteStartGame", "show Race/GameCore"));
                Assert.Contains("GameState = GameOngoing", play.Run("send Race/GameCore ExecuteSetupGame", "show Race/GameCore"));
                Assert.Contains("GameState = GameOver", play.Run("send Race/GameCore ExecuteFinishGame", "show Race/GameCore"));
                Assert.Contains("GameState = GameSettingUp", play.Run("send Race/GameCore ExecuteReloadGame", "show Race/GameCore"));
                play.Run("send Race/GameCore ExecuteSetupGame", "send Race/GameCore ExecuteStartGame");
                Assert.Contains("GameState = GameSettingUp", play.Run("send Race/GameCore ExecuteExitGame", "show Race/GameCore"));
            }
        }

        [Fact]
        public void PauseAndUnpauseSetPaused()
        {
            using (var play = new Play())
            {
                play.Enter(Example.Scenes.Race);
                Assert.Contains("Paused = True", play.Run("send Race/GameCore ExecutePauseGame", "show Race/GameCore"));
                Assert.Contains("Paused = False", play.Run("send Race/GameCore ExecuteUnpauseGame", "show Race/GameCore"));
            }
        }

        [Fact]
        public void ASceneChangeExitsTheRunningGame()
        {
            using (var play = new Play())
            {
                play.Enter(Example.Scenes.Race);
                play.Run("send Race/GameCore ExecuteSetupGame", "send Race/GameCore ExecuteStartGame");
                uFrameKernel.EventAggregator.Publish(new ExitGameCommand());
                Assert.Contains("GameState = GameSettingUp", play.Run("show Race/GameCore"));
            }
        }
    }
}
