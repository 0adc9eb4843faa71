using System;
using System.Collections.Generic;
using UnityEngine;

namespace Draterex
{
    /// <summary>
    /// Chooses one of its choices (a girl, a decal) and shows only that one. The scene's previous
    /// and next buttons call Previous and Next, which stop at the first and the last choice; each
    /// selection is told to onSelectionChange.
    /// </summary>
    public class CharacterSelection : MonoBehaviour
    {
        public List<GameObject> choices = new List<GameObject>();
        public int selection;
        public event Action<int> onSelectionChange;

        void Awake()
        {
            Show();
        }

        public void Previous()
        {
            if (selection > 0) UpdateSelection(selection - 1);
        }

        public void Next()
        {
            if (selection < choices.Count - 1) UpdateSelection(selection + 1);
        }

        public void UpdateSelection(int index)
        {
            selection = index;
            Show();
            if (onSelectionChange != null) onSelectionChange(selection);
        }

        void Show()
        {
            for (var i = 0; i < choices.Count; i++) choices[i].SetActive(i == selection);
        }
    }
}
