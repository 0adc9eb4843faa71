/*
 * Checks the menu manager's stack of menus in the menu and race scenes. Clicks and Cancel key
 * presses drive transitions, and each test reads the stack, the focus, each menu's state and the
 * log back through show commands. Manager and Menu resolve the live view models from the kernel
 * container, so some tests call commands or change MenuStack directly to reach cases a click
 * cannot. Stack picks the single MenuStack line out of the manager's shown state. GoToRace and
 * RaceOn chain the clicks and waits that take the game from the main menu to the race's pre-race
 * menu and on to its HUD.
 */
using System.IO;
using System.Linq;
using uFrame.Kernel;
using Xunit;

namespace Draterex.Tests
{
    public class MenuTests
    {
        // A transition's close and open animations take well under 60 frames (1/64 s each).
        const string Wait = "frames 60";

        /// <summary>
        /// Resolved by the MenuManager identifier on each use, never cached.
        /// </summary>
        static MenuManagerViewModel Manager { get { return uFrameKernel.Container.Resolve<MenuManagerViewModel>("MenuManager"); } }
        /// <summary>
        /// First throws if no menu in the manager has the identifier.
        /// </summary>
        static SubMenuViewModel Menu(string id) { return Manager.Menus.First(m => m.Identifier == id); }

        static string Stack(Play play)
        {
            var shown = play.Run("show Menu/MenuManager");
            // Trim drops the indentation and any carriage return, so tests can compare the whole
            // line with Assert.Equal.
            return shown.Split('\n').First(l => l.Contains("MenuStack =")).Trim();
        }

        // Through the menu's pop-up and its scene button into the race, whose pre-race menu opens.
        static void GoToRace(Play play)
        {
            // The Race button opens the Confirm pop-up, and 90 frames after Go cover the scene
            // unload and the race scene load.
            play.Run("click Menu/Main/Buttons/Race", Wait, "click Menu/Confirm/Go", "frames 90");
        }

        // Into the race and on, past its start button and intro, to its HUD.
        static void RaceOn(Play play)
        {
            GoToRace(play);
            // 320 frames cover the start and the intro before the HUD is on top.
            play.Run("click Race/PreRace/Start", "frames 320");
        }

        [Fact]
        public void SettingItemLoadsTheSettingAndSavesChangesOnlyWhileItsMenuIsOpen()
        {
            using (var play = new Play())
            {
                var file = Path.Combine(play.Data, "Settings");
                // Toggled while its menu is closed, the item saves nothing: the file still holds
                // true.
                play.Run("toggle Menu/Settings/Page/MusicItem off");
                Assert.Contains("\"music_enabled\": true", File.ReadAllText(file));
                // Opening the menu loads the saved value into the toggle and marks the item
                // initiated.
                var shown = play.Run("click Menu/Main/Buttons/Settings", Wait, "show Menu/Settings/Page/MusicItem");
                Assert.Contains("toggle: on", shown);
                Assert.Contains("Initiated = True", shown);
                // With the menu open the change applies at once, mutes the playlists and is saved;
                // the Settings/Music view shows the same value.
                Assert.Contains("MasterAudio: playlists muted", play.Run("toggle Menu/Settings/Page/MusicItem off"));
                Assert.Contains("\"music_enabled\": false", File.ReadAllText(file));
                Assert.Contains("toggle: off", play.Run("show Menu/Settings/Music"));
            }
        }

        [Fact]
        public void TransitionButtonsAddReplaceAndCloseMenus()
        {
            using (var play = new Play())
            {
                // Two frames in, Main is still animating closed.
                Assert.Contains("State = MenuAnimateClose", play.Run("click Menu/Main/Buttons/Settings", "frames 2", "show Menu/Main"));
                play.Run(Wait);
                Assert.Equal("MenuStack = [SubMenuViewModel(Main), MenuSettingsViewModel(Settings)]", Stack(play));
                // The covered menu goes back to MenuPrimed while the added one idles.
                Assert.Contains("State = MenuPrimed", play.Run("show Menu/Main"));
                Assert.Contains("State = MenuIdle", play.Run("show Menu/Settings"));
                // These show lines check that both the settings menu and its page view models
                // exist.
                Assert.Contains("MenuSettingsViewModel(Settings)", play.Run("show MenuSettings"));
                Assert.Contains("MenuSettingsPageViewModel(", play.Run("show MenuSettingsPage"));

                // Replace after an Add takes the place of the top menu.
                play.Run("click Menu/Tabs/Credits", Wait);
                // Credits replaces Settings at the top, and Main stays under it.
                Assert.Equal("MenuStack = [SubMenuViewModel(Main), SubMenuViewModel(Credits)]", Stack(play));
                Assert.Contains("State = MenuIdle", play.Run("show Menu/Credits"));

                // A transition to the focused menu does nothing.
                var again = play.Run("click Menu/Tabs/Credits", "show Menu/MenuManager", "show Menu/Credits");
                // No transition starts, and Credits stays idle instead of closing and reopening.
                Assert.Contains("TransitionInProgress = False", again);
                Assert.Contains("State = MenuIdle", again);

                play.Run("click Menu/Credits/Back", Wait);
                // Back closes Credits, leaving it primed, and Main is idle again.
                Assert.Equal("MenuStack = [SubMenuViewModel(Main)]", Stack(play));
                Assert.Contains("State = MenuIdle", play.Run("show Menu/Main"));
                Assert.Contains("State = MenuPrimed", play.Run("show Menu/Credits"));
            }
        }

        [Fact]
        public void CancelClosesTheTopMenuAndSwapsHudAndPause()
        {
            using (var play = new Play())
            {
                // Cancel closes the top menu, Settings, and leaves Main.
                play.Run("click Menu/Main/Buttons/Settings", Wait, "key Cancel", Wait);
                Assert.Equal("MenuStack = [SubMenuViewModel(Main)]", Stack(play));
                Assert.Contains("State = MenuIdle", play.Run("show Menu/Main"));

                RaceOn(play);
                // Once the race is on, its HUD, pause and results view models exist.
                Assert.Contains("GameHUDViewModel(HUD)", play.Run("show GameHUD"));
                Assert.Contains("MenuPauseViewModel(Pause)", play.Run("show MenuPause"));
                Assert.Contains("ResultScreenViewModel(Results)", play.Run("show ResultScreen"));
                // In the race Cancel swaps the HUD for the pause menu, and a second Cancel swaps
                // it back; MenuActive follows which one is on top.
                var paused = play.Run("key Cancel", Wait, "show Race/MenuManager");
                Assert.Contains("MenuActive = True", paused);
                Assert.Contains("MenuStack = [MenuPauseViewModel(Pause)]", paused);
                var back = play.Run("key Cancel", Wait, "show Race/MenuManager");
                Assert.Contains("MenuActive = False", back);
                Assert.Contains("MenuStack = [GameHUDViewModel(HUD)]", back);
            }
        }

        [Fact]
        public void TheSceneButtonClosesTheMenusAndLoadsTheRaceWithItsMenus()
        {
            using (var play = new Play())
            {
                play.Run("click Menu/Main/Buttons/Race", Wait);
                var leaving = play.Run("click Menu/Confirm/Go", "show Menu/MenuManager", "show Menu/Main");
                // Go empties the stack and primes Main at once, before any frame runs or the scene
                // changes.
                Assert.Contains("MenuStack = []", leaving);
                Assert.Contains("MenuFocus = null", leaving);
                Assert.Contains("State = MenuPrimed", leaving);
                var loaded = play.Run("frames 90", "show Race/MenuManager", "show Race/PreRace");
                // The menu scene unloads before the race scene loads, and the race's own manager
                // opens PreRace.
                Assert.True(loaded.IndexOf("Scene unloaded: MenuScene") < loaded.IndexOf("Scene loaded: RaceScene"));
                Assert.Contains("CurrentScene = RaceScene", loaded);
                Assert.Contains("MenuStack = [SubMenuViewModel(PreRace)]", loaded);
                Assert.Contains("State = MenuIdle", loaded);
                // The menu scene's root object is gone.
                Assert.Null(UnityEngine.Host.Find("Menu"));

                // A scene change with no menu open still changes the scene.
                Manager.ExecuteDisableMenu(MenuDisableType.None);
                // The stack was emptied directly, and the published SceneTransition still loads
                // MenuScene.
                uFrameKernel.EventAggregator.Publish(new SceneTransition { SceneName = "MenuScene" });
                Assert.Contains("CurrentScene = MenuScene", play.Run("frames 90", "show Menu/MenuManager"));
            }
        }

        [Fact]
        public void TheLoadingScreenShowsFromTheSceneButtonUntilTheNewMenusAreRestored()
        {
            using (var play = new Play())
            {
                Assert.Contains("Menu/Loading inactive", play.Run("show Menu/Loading"));
                Assert.Contains("Menu/Main/Buttons active", play.Run("show Menu/Main/Buttons"));
                // Taken before the scene changes, so it refers to the menu scene's spinner.
                var spinner = UnityEngine.Host.Find("Menu/Loading/Spinner");
                play.Run("click Menu/Main/Buttons/Race", Wait, "click Menu/Confirm/Go");
                // Go shows the loading screen and hides the menu's buttons.
                Assert.Contains("Menu/Loading active", play.Run("show Menu/Loading"));
                Assert.Contains("Menu/Main/Buttons inactive", play.Run("show Menu/Main/Buttons"));
                play.Run("frames 40");
                // 40 frames later the race's loading screen is already gone and its Start button
                // shows.
                Assert.Contains("Race/Loading inactive", play.Run("show Race/Loading"));
                Assert.Contains("Race/PreRace/Start active", play.Run("show Race/PreRace/Start"));
                // The menu scene's loading screen went with its scene: the race's loading events pass it by.
                Assert.True(spinner.activeSelf);
            }
        }

        [Fact]
        public void APopUpStaysOverItsMenuAndBlursUntilItCloses()
        {
            using (var play = new Play())
            {
                play.Run("click Menu/Main/Buttons/Race", Wait);
                // The pop-up is added over Main, which stays idle rather than primed.
                Assert.Equal("MenuStack = [SubMenuViewModel(Main), MenuPopupViewModel(Confirm)]", Stack(play));
                Assert.Contains("State = MenuIdle", play.Run("show Menu/Main"));
                var blurred = play.Run("show Menu/Camera");
                // While the pop-up is open the menu camera blurs at size 3.
                Assert.Contains("blur: on size 3", blurred);
                Assert.Contains("Active = True", blurred);
                var closed = play.Run("click Menu/Confirm/Back", Wait, "show Menu/Camera");
                Assert.Contains("blur: off", closed);
                Assert.Contains("Active = False", closed);
                // Back removes only the pop-up and turns the blur off.
                Assert.Equal("MenuStack = [SubMenuViewModel(Main)]", Stack(play));

                // Opened again while the blur fades out, the pop-up blurs again.
                play.Run("click Menu/Main/Buttons/Race", Wait, "click Menu/Confirm/Back", "frames 25");
                // Reopened 25 frames after Back, while the blur is still fading, the pop-up must
                // end with the blur on.
                Assert.Contains("blur: on size 3", play.Run("click Menu/Main/Buttons/Race", Wait, "show Menu/Camera"));
            }
        }

        [Fact]
        public void TheSharedTabsShowWithTheMenusThatShareThem()
        {
            using (var play = new Play())
            {
                // The tabs start hidden because Main does not share them.
                Assert.Contains("Menu/Tabs inactive", play.Run("show Menu/Tabs"));
                var shown = play.Run("click Menu/Main/Buttons/Settings", Wait, "show Menu/Tabs");
                Assert.Contains("State = MenuIdle", shown);
                // Tabs follow the focused menu: idle while Settings or Credits is open, primed
                // once Back returns to Main.
                Assert.Contains("Focus = MenuSettingsViewModel(Settings)", shown);
                Assert.Contains("State = MenuIdle", play.Run("click Menu/Tabs/Credits", Wait, "show Menu/Tabs"));
                Assert.Contains("State = MenuPrimed", play.Run("click Menu/Credits/Back", Wait, "show Menu/Tabs"));
            }
        }

        [Fact]
        public void ReturningToTheMenuSceneRestoresItsStackAndBlocksClicksWhileItOpens()
        {
            using (var play = new Play())
            {
                RaceOn(play);
                // Pause, then Menu; 30 frames later the menu scene is loaded and Main is still
                // animating open.
                play.Run("key Cancel", Wait, "click Race/Pause/Menu", "frames 30");
                Assert.Contains("State = MenuAnimateOpen", play.Run("show Menu/Main"));
                // A click during the opening is blocked, and the stack still ends with Main alone.
                Assert.Contains("TransitionInProgress = True", play.Run("click Menu/Main/Buttons/Credits", "show Menu/MenuManager"));
                play.Run(Wait);
                Assert.Equal("MenuStack = [SubMenuViewModel(Main)]", Stack(play));
                Assert.Contains("CurrentScene = MenuScene", play.Run("show Menu/MenuManager"));
                Assert.Contains("State = MenuIdle", play.Run("show Menu/Main"));
            }
        }

        [Fact]
        public void ButtonsSoundOnPressAndOnAReleaseAfterAPress()
        {
            using (var play = new Play())
            {
                // A press sounds, and its release sounds after it.
                Assert.Contains("MasterAudio: play ButtonDown", play.Run("down Menu/Main/Buttons/Credits"));
                Assert.Contains("MasterAudio: play ButtonUp", play.Run("up Menu/Main/Buttons/Credits"));
                // A second release with no press before it is silent.
                Assert.DoesNotContain("MasterAudio: play", play.Run("up Menu/Main/Buttons/Credits"));
            }
        }

        [Fact]
        public void TheQuitButtonEndsTheGame()
        {
            using (var play = new Play())
            {
                Assert.Contains("Application.Quit", play.Run("click Menu/Main/Buttons/Quit"));
                Assert.True(play.Game.Quit);
                // Quit leaves the stack as it was.
                Assert.Equal("MenuStack = [SubMenuViewModel(Main)]", Stack(play));
            }
        }

        [Fact]
        public void RequestsDuringATransitionAreDroppedButDirectMenuChangesWait()
        {
            using (var play = new Play())
            {
                // Credits replaces Main, and the Settings click two frames later arrives
                // mid-transition and is dropped.
                play.Run("click Menu/Main/Buttons/Credits", "frames 2", "click Menu/Main/Buttons/Settings", Wait);
                Assert.Equal("MenuStack = [SubMenuViewModel(Credits)]", Stack(play));

                play.Run("click Menu/Credits/Back", "frames 2");
                // A direct call mid-transition is not dropped: it waits, and Settings then stands
                // alone on the stack.
                Manager.ExecuteTransitionSimul("Settings");
                play.Run(Wait, Wait);
                Assert.Equal("MenuStack = [MenuSettingsViewModel(Settings)]", Stack(play));
            }
        }

        [Fact]
        public void CloseOnASingleMenuOnlyClosesAMenuThatMayCloseTheStack()
        {
            using (var play = new Play())
            {
                // Cancel on Main alone does nothing, but on Credits alone it empties the stack and
                // leaves Credits primed.
                play.Run("key Cancel", Wait);
                Assert.Equal("MenuStack = [SubMenuViewModel(Main)]", Stack(play));
                play.Run("click Menu/Main/Buttons/Credits", Wait, "key Cancel", Wait);
                Assert.Equal("MenuStack = []", Stack(play));
                var shown = play.Run("show Menu/MenuManager", "show Menu/Credits");
                Assert.Contains("MenuFocus = null", shown);
                Assert.Contains("State = MenuPrimed", shown);
            }
        }

        [Fact]
        public void MenusClosedWithoutAnimationOpenAgainWithTheirOwnAnimation()
        {
            using (var play = new Play())
            {
                // Closing without animation leaves Main primed.
                Manager.ExecuteDisableMenu(MenuDisableType.None);
                Assert.Contains("State = MenuPrimed", play.Run("show Menu/Main"));
                play.Run("frames 5");
                Manager.ExecuteTransitionSimul("Main");
                // Ten frames after reopening, Main/Left has moved off x -400, and once the wait
                // ends it rests at x -200, so the open animation plays.
                Assert.DoesNotContain("anchored at (-400.0, 0.0)", play.Run("frames 10", "show Menu/Main/Left"));
                var sides = play.Run(Wait, "show Menu/Main", "show Menu/Main/Left");
                Assert.Contains("State = MenuIdle", sides);
                Assert.Contains("anchored at (-200.0, 0.0)", sides);

                play.Run("click Menu/Main/Buttons/Settings", Wait);
                // The same holds for Settings: reopened through its tab, it fades back in to alpha
                // 1.
                Manager.ExecuteDisableMenu(MenuDisableType.None);
                Assert.Contains("State = MenuPrimed", play.Run("show Menu/Settings"));
                var shown = play.Run("frames 5", "click Menu/Tabs/Settings", Wait, "show Menu/Settings");
                Assert.Contains("State = MenuIdle", shown);
                Assert.Contains("alpha: 1", shown);
            }
        }

        [Fact]
        public void AMenuAddedWhileNotPrimedDoesNotStopLaterMenusTakingFocus()
        {
            using (var play = new Play())
            {
                // Credits is opened and pushed onto MenuStack without a transition.
                Menu("Credits").ExecuteOpenSubMenu();
                Manager.MenuStack.Add(Menu("Credits"));
                play.Run(Wait);
                Menu("Settings").ExecuteOpenSubMenu();
                Manager.MenuStack.Add(Menu("Settings"));
                // Settings, added the same way later, must still take focus.
                Assert.Contains("MenuFocus = MenuSettingsViewModel(Settings)", play.Run("show Menu/MenuManager"));
            }
        }
    }
}
