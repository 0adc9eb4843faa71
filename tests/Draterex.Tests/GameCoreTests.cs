/*
 * Checks the game core: the kernel's start-up and first menu, the game state machine's transitions
 * on their own, pausing and resuming a race, and leaving a race for the menu scene. Tests that
 * need a running race call StartRace on the harness first. The last test holds on to the core
 * object across the scene change to show that leaving resets its state.
 */
using System.Linq;
using Draterex;
using Invert.StateMachine;
using UnityEngine;
using Xunit;

namespace Draterex.Tests
{
    public class GameCoreTests
    {
        [Fact]
        public void KernelLoadsTheFirstMenuOpensAndItsViewsBind()
        {
            using (var play = new Play())
            {
                // The system and service counts pin the kernel's registrations, so adding or
                // removing one breaks this assertion.
                Assert.Contains("Kernel loaded: 11 systems, 9 services", play.Log);
                var menu = play.Run("show Menu/MenuManager", "show Menu/Main");
                Assert.Contains("MenuStack = [SubMenuViewModel(Main)]", menu);
                Assert.Contains("MenuFocus = SubMenuViewModel(Main)", menu);
                Assert.Contains("State = MenuIdle", menu);
                // The start has run until the player can act: a click at once works.
                var settings = play.Run("click Menu/Main/Buttons/Settings", "frames 60", "show Menu/MenuManager");
                // No frames ran before the click, so its success shows that start-up finished
                // inside the Play constructor.
                Assert.Contains("MenuStack = [SubMenuViewModel(Main), MenuSettingsViewModel(Settings)]", settings);
            }
        }

        [Fact]
        public void GameStateMachineFollowsItsTriggersAndIgnoresTriggersWithoutTransition()
        {
            // Built without the harness; it starts in GameSettingUp and each trigger takes effect
            // inside OnNext, so Fire can read the new state at once.
            var machine = new GameStateMachine();
            void Fire(StateMachineTrigger trigger, string expected) { trigger.OnNext(true); Assert.Equal(expected, machine.Value.Name); }
            Assert.Equal("GameSettingUp", machine.Value.Name);
            // GameStart has no transition from GameSettingUp and leaves the state unchanged;
            // GameSetup while ongoing and GameFinish while over are ignored the same way.
            Fire(machine.GameStart, "GameSettingUp");
            Fire(machine.GameSetup, "GameReady");
            Fire(machine.GameExit, "GameSettingUp");
            Fire(machine.GameSetup, "GameReady");
            Fire(machine.GameStart, "GameOngoing");
            Fire(machine.GameSetup, "GameOngoing");
            Fire(machine.GameFinish, "GameOver");
            Fire(machine.GameFinish, "GameOver");
            Fire(machine.GameReset, "GameSettingUp");
        }

        [Fact]
        public void ThePauseMenuPausesTheRaceAndResumeUnpausesIt()
        {
            using (var play = new Play())
            {
                play.StartRace();
                var paused = play.Run("key Cancel", "frames 60", "show Race/GameCore");
                Assert.Contains("Paused = True", paused);
                Assert.Contains("MasterAudio: bus Game paused", paused);
                // Pausing must also set the global Time.timeScale to 0, and resuming must set it
                // back to 1.
                Assert.Equal(0f, Time.timeScale);
                var resumed = play.Run("click Race/Pause/Resume", "frames 60", "show Race/GameCore");
                Assert.Contains("Paused = False", resumed);
                Assert.Equal(1f, Time.timeScale);
            }
        }

        [Fact]
        public void LeavingTheRaceForTheMenuExitsTheGame()
        {
            using (var play = new Play())
            {
                play.StartRace();
                var core = Object.FindObjectOfType<PRallyGameCoreView>().PRallyGameCore;
                // 200 frames give the race time to spawn powerups before the exit.
                play.Run("frames 200");
                Assert.NotEmpty(core.Powerups);
                var left = play.Run("key Cancel", "frames 60", "click Race/Pause/Menu", "frames 120");
                Assert.Contains("Scene unloaded: RaceScene", left);
                Assert.Contains("Scene loaded: MenuScene", left);
                Assert.Contains("MasterAudio: everything stopped", left);
                // The core object outlives the race scene: leaving resets it to GameSettingUp and
                // clears its competitors and scores.
                Assert.IsType<GameSettingUp>(core.GameState);
                Assert.Empty(core.Competitors);
                Assert.Empty(core.Scores);
                Assert.Contains("MenuStack = [SubMenuViewModel(Main)]", play.Run("show Menu/MenuManager"));
            }
        }
    }
}
