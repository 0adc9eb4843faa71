/*
 * Builds the menu scene's hierarchy in code and holds the helpers that build sub-menus and their
 * buttons. SubMenu gives each sub-menu an Identifier equal to its object name. TransitionButton
 * stores a transition type plus a target, which is either one of those identifiers or a scene
 * name, so the strings passed to the two must agree. Loading returns a guard whose disable list
 * the callers fill with objects to hide while loading. Sequence and the Main menu's side animation
 * fill parallel lists that are read by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Draterex;

namespace Example
{
    // The menus of the menu scene, and the menu parts the race's menus are built from too, with
    // the inspector values their views read.
    public static partial class Scenes
    {
        // The menu scene: a stack of sub-menus (Main slides its sides in at once, Settings fades,
        // Credits slides its parts in one after another), a tab bar shared by Settings and
        // Credits, a pop-up that blurs the camera and leads to the race, the loading screen.
        static void MenuScene()
        {
            var menu = Make("Menu");
            // The stack starts with "Main", the identifier SubMenu gives the main menu below.
            menu.AddComponent<MenuScene>().Settings = new MenuSceneSettings { MenuStack = { "Main" } };
            var blur = Make("Camera", menu.transform, typeof(BlurOptimized)).AddComponent<BlurEffect>();
            blur.blur = blur.GetComponent<BlurOptimized>();
            // "Confirm" names the pop-up built last in this method.
            blur.MenuNames.Add("Confirm");
            Make("MenuManager", menu.transform, typeof(MenuManagerView));
            Make("Audio", menu.transform, typeof(AudioSettingsView));
            Make("FPS", menu.transform, typeof(FPSShow));
            var guard = Loading(menu);

            var main = SubMenu<SubMenuView>(menu, "Main", false);
            var sides = main.gameObject.AddComponent<SubMenuSimultaneousAnimation>();
            sides.sides = new List<RectTransform> { Part(main, "Left"), Part(main, "Right") };
            // The lists line up by index: Left moves from (-400, 0) to (-200, 0) and Right moves
            // from (400, 0) to (200, 0), each 200 units inward.
            sides.startPositions = new List<Vector2> { new Vector2(-400, 0), new Vector2(400, 0) };
            sides.endPositions = new List<Vector2> { new Vector2(-200, 0), new Vector2(200, 0) };
            var buttons = Make("Buttons", main.transform);
            // The whole button group goes on the guard's list, not each button separately.
            guard.disableList.Add(buttons);
            TransitionButton(buttons, "Settings", MenuTransitionType.Add, "Settings");
            TransitionButton(buttons, "Credits", MenuTransitionType.Replace, "Credits");
            TransitionButton(buttons, "Levels", MenuTransitionType.Add, "Levels");
            TransitionButton(buttons, "Race", MenuTransitionType.PopUp, "Confirm");
            var quit = TransitionButton(buttons, "Quit", MenuTransitionType.Close, null);
            // Quit gets a Button as well, so a click both raises its EventTrigger and calls
            // QuitGame.
            quit.AddComponent<Button>().onClick.AddListener(quit.GetComponent<MenuTransitionView>().QuitGame);

            var settings = SubMenu<MenuSettingsView>(menu, "Settings", true);
            settings.gameObject.AddComponent<CanvasGroup>();
            settings.gameObject.AddComponent<SubMenuFadeAnimation>();
            SettingToggle(settings.gameObject, "Music", "music_enabled");
            SettingToggle(settings.gameObject, "Sound", "sound_enabled");
            var page = Make("Page", settings.transform, typeof(MenuSettingsPageView));
            var item = Make("MusicItem", page.transform, typeof(Toggle), typeof(SettingItemView)).GetComponent<SettingItemView>();
            item._SettingID = "music_enabled";
            item._SettingType = SettingType.Bool;
            // Unity's Toggle raises onValueChanged when isOn changes, so setting the toggle
            // reaches ExecuteChangeBoolValue. The "music_enabled" ID matches the key of the Music
            // toggle above.
            item.GetComponent<Toggle>().onValueChanged.AddListener(item.ExecuteChangeBoolValue);
            TransitionButton(settings.gameObject, "Back", MenuTransitionType.Close, null);

            var credits = SubMenu<SubMenuView>(menu, "Credits", true);
            Sequence(credits, new Vector2(0, 300), "Title", "Names");
            // Credits is reached from Main by Replace, so its Back replaces it with Main again
            // instead of closing it.
            TransitionButton(credits.gameObject, "Back", MenuTransitionType.Replace, "Main");

            LevelMenu(menu);

            var tabs = SubMenu<SharedElementView>(menu, "Tabs", false);
            tabs.sharingMenus.AddRange(new[] { settings, credits });
            Sequence(tabs, new Vector2(0, 100), "Bar");
            TransitionButton(tabs.gameObject, "Settings", MenuTransitionType.Replace, "Settings");
            TransitionButton(tabs.gameObject, "Credits", MenuTransitionType.Replace, "Credits");

            var confirm = SubMenu<MenuPopupView>(menu, "Confirm", true);
            confirm.gameObject.AddComponent<CanvasGroup>();
            confirm.gameObject.AddComponent<SubMenuFadeAnimation>();
            // Race here is the race scene's name, not a sub-menu identifier; sceneTransition is
            // set on the returned button's view.
            TransitionButton(confirm.gameObject, "Go", MenuTransitionType.Replace, Race).GetComponent<MenuTransitionView>().sceneTransition = true;
            TransitionButton(confirm.gameObject, "Back", MenuTransitionType.Close, null);
        }

        // The loading screen, shown from the scene's start until its menus are restored, and the
        // objects hidden meanwhile.
        static DisableDuringLoad Loading(GameObject scene)
        {
            var loading = Make("Loading", scene.transform, typeof(LoadingScreenView));
            loading.GetComponent<LoadingScreenView>().loadingScreen = Make("Spinner", loading.transform);
            return Make("LoadGuard", scene.transform).AddComponent<DisableDuringLoad>();
        }

        /// <summary>
        /// The object also gets a RectTransform and a Canvas, and its name doubles as the
        /// Identifier, so object paths and transition targets use the same word.
        /// </summary>
        static T SubMenu<T>(GameObject parent, string id, bool canClose) where T : SubMenuView
        {
            var view = Make(id, parent.transform, typeof(RectTransform), typeof(Canvas)).AddComponent<T>();
            view.Identifier = id;
            view.canClose = canClose;
            return view;
        }

        static RectTransform Part(SubMenuView menu, string name)
        {
            return Make(name, menu.transform, typeof(RectTransform)).GetComponent<RectTransform>();
        }

        // Parts that slide in from an offset, each starting 0.05 s after the one before.
        static void Sequence(SubMenuView menu, Vector2 offset, params string[] parts)
        {
            // Fresh lists replace whatever the component held, and each part then adds one entry
            // to all four lists, keeping them the same length. For Credits, Title and Names both
            // go from (0, 300) to (0, 0).
            var sequence = menu.gameObject.AddComponent<SubMenuAnimationSequence>();
            sequence.sequenceParts = new List<RectTransform>();
            sequence.startPositions = new List<Vector2>();
            sequence.endPositions = new List<Vector2>();
            sequence.animationDelays = new List<float>();
            foreach (var name in parts)
            {
                sequence.sequenceParts.Add(Part(menu, name));
                sequence.startPositions.Add(offset);
                sequence.endPositions.Add(Vector2.zero);
                sequence.animationDelays.Add(0.05f);
            }
        }

        // A button of a menu (what a tap on it does comes from the EventTrigger), with its sounds.
        static GameObject TransitionButton(GameObject parent, string name, MenuTransitionType type, string target)
        {
            // The EventTrigger starts with no entries. Callers get the object back so they can add
            // components, as Quit does with its Button.
            var button = Make(name, parent.transform, typeof(EventTrigger), typeof(MenuTransitionView), typeof(ButtonSound));
            var view = button.GetComponent<MenuTransitionView>();
            view.transitionType = type;
            // Close buttons pass null, as they name no menu.
            view._TransitionTarget = target;
            return button;
        }
    }
}
