using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Draterex;

namespace Example
{
    public static partial class Scenes
    {
        // The level selection menu: the girl (level) and decal selectors with their previous and
        // next buttons, the chosen level's name, score limit and powerup count, its passed icon and
        // the button that opens it; a tile that opens the second level; the player's total score.
        static void LevelMenu(GameObject menu)
        {
            var levels = SubMenu<SubMenuView>(menu, "Levels", true);
            levels.gameObject.AddComponent<CanvasGroup>();
            levels.gameObject.AddComponent<SubMenuFadeAnimation>();
            var selection = Make("Selection", levels.transform).AddComponent<GirlSelection>();
            selection.charSelection = Selector(selection.gameObject, "Girls", "Lily", "Rose");
            selection.decalSelection = Selector(selection.gameObject, "Decals", "Decal0", "Decal1", "Decal2");
            selection.nameText = Make("Name", selection.transform).AddComponent<Text>();
            selection.extraInfo.Add(Make("MaxScore", selection.transform).AddComponent<Text>());
            selection.extraInfo.Add(Make("Powerups", selection.transform).AddComponent<Text>());
            selection.passedIcon = Make("Passed", selection.transform);
            ClickButton(selection.gameObject, "Go", selection.SelectLevel);

            var tile = Make("Tile", levels.transform).AddComponent<PRallyLevelView>();
            tile.levelNumber = 1;
            ClickButton(tile.gameObject, null, tile.ExecuteOpenLevel);
            var total = Make("TotalScore", levels.transform).AddComponent<TotalScore>();
            total.Identifier = "Player 1";
            total.scoreText = total.gameObject.AddComponent<Text>();
            TransitionButton(levels.gameObject, "Back", MenuTransitionType.Close, null);
        }

        // A selector whose choices are shown one at a time, stepped by its Previous and Next buttons.
        static CharacterSelection Selector(GameObject parent, string name, params string[] choices)
        {
            var selector = Make(name, parent.transform).AddComponent<CharacterSelection>();
            foreach (var choice in choices) selector.choices.Add(Make(choice, selector.transform));
            ClickButton(selector.gameObject, "Previous", selector.Previous);
            ClickButton(selector.gameObject, "Next", selector.Next);
            return selector;
        }

        // A Button whose OnClick calls the action (on the object itself when no name is given).
        static void ClickButton(GameObject parent, string name, UnityAction onClick)
        {
            var go = name == null ? parent : Make(name, parent.transform);
            go.AddComponent<Button>().onClick.AddListener(onClick);
        }
    }
}
