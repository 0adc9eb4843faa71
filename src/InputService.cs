/*
 * Reads input definitions from the InputMethods JSON object when the kernel loads, creating one
 * input view model per entry and recording its owner string. Every frame Update recomputes each
 * input's Value from a Unity axis, a touch on the lower half of the screen, or the sum of its
 * active UI buttons. It fires the activate or deactivate command when Value becomes non-zero or
 * returns to zero. Other code reads the results by owner and name through GetInput and
 * GetInputButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using uFrame;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using SimpleJSON;
using uFrame.MVVM;

namespace Draterex
{
    public class InputServiceBase : SystemServiceMonoBehavior
    {
        public override void Setup ()
        {
            base.Setup ();
        }
    }

    public class InputService : InputServiceBase
    {
        [Inject]
        [HideInInspector]
        public ValueLoaderService ValueLoaderService;

        public bool debug;

        /// <summary>
        /// Maps each registered input view model to the owner string from its JSON entry; only
        /// inputs added here are polled by Update or found by the lookups.
        /// </summary>
        private Dictionary<InputViewModel, string> inputs = new Dictionary<InputViewModel, string>();

        private List<InputViewModel> inputList = new List<InputViewModel>();

        public override void KernelLoaded ()
        {
            base.KernelLoaded ();
            JSONNode inputMethods = this.ValueLoaderService.GetObject ("InputMethods");
            foreach (string inputKey in (inputMethods as JSONClass).keys) {
                JSONNode inputNode = inputMethods [inputKey];
                InputViewModel input = this.CreateViewModel<InputViewModel> (null);
                input.Identifier = inputKey;
                input.InputName = inputNode ["InputName"];
                string typeName = inputNode ["Type"];
                // Enum.Parse throws ArgumentException for a Type string that names no InputType
                // member; a parsed type outside the three cases below still creates a view model
                // but never adds it to inputs.
                input.Type = (InputType)Enum.Parse (typeof(InputType), typeName);
                switch (input.Type) {
                case InputType.TouchHorizontal:
                    inputs.Add (input, inputNode ["Owner"]);
                    break;
                case InputType.Axis:
                    input.AxisName = inputNode ["AxisName"];
                    inputs.Add (input, inputNode ["Owner"]);
                    break;
                case InputType.UIButton:
                    JSONClass buttons = inputNode ["Buttons"] as JSONClass;
                    foreach (string buttonKey in buttons.keys) {
                        InputButtonViewModel button = this.CreateViewModel<InputButtonViewModel> (null);
                        if (debug) {
                            print (string.Format ("Adding button name: {0}", buttonKey));
                        }
                        button.Identifier = buttonKey;
                        // A button adds its Value to the input's sum only while the button is
                        // Active, so buttons holding -1 and 1 push in opposite directions.
                        button.Value = buttons [buttonKey] ["Value"].AsFloat;
                        input.Buttons.Add (button);
                    }
                    inputs.Add (input, inputNode ["Owner"]);
                    break;
                }
            }
        }

        private void Update ()
        {
            foreach (InputViewModel input in inputs.Keys) {
                switch (input.Type) {
                case InputType.Axis:
                    input.Value = CheckInputAxis (input.AxisName);
                    break;
                case InputType.TouchHorizontal:
                    input.Value = CheckHorizontalTouch ();
                    break;
                case InputType.UIButton:
                    float total = 0f;
                    for (int i = 0; i < input.Buttons.Count; i++) {
                        if (input.Buttons [i].Active) {
                            total += input.Buttons [i].Value;
                        }
                    }
                    // Active buttons worth 1 and 1 give 2, which is clamped to 1, while 1 and -1
                    // cancel to 0 and so lead to deactivation.
                    input.Value = Mathf.Clamp (total, -1f, 1f);
                    break;
                }
                // Commands fire only on transitions measured against Active, so a held input emits
                // one activate command and its release one deactivate command, not one per frame.
                if (input.Value != 0f && !input.Active) {
                    input.ExecuteActivateInput ();
                } else if (input.Value == 0f && input.Active) {
                    input.ExecuteDeactivateInput ();
                }
            }
        }

        private float CheckHorizontalTouch ()
        {
            if (Input.touchCount == 0) {
                return 0f;
            }
            Vector2 position = Input.GetTouch (0).position;
            // Only the first touch counts, and it is ignored in the upper half because Unity
            // measures touch y from the bottom of the screen.
            if (position.y / Screen.height > 0.5f) {
                return 0f;
            }
            // Returns -1 left of centre and 1 otherwise: on a 1080-pixel width, x 270 gives 0.25 -
            // 0.5 = -0.25, so -1, and the exact centre gives 1 because Mathf.Sign of zero is 1.
            return Mathf.Sign (position.x / Screen.width - 0.5f);
        }

        private float CheckInputAxis (string axisName)
        {
            return Input.GetAxis (axisName);
        }

        public float GetInput (string owner, string inputName)
        {
            foreach (KeyValuePair<InputViewModel, string> entry in inputs) {
                if (entry.Key.InputName != inputName || entry.Value != owner) {
                    continue;
                }
                // Returns the first non-zero Value among inputs matching both name and owner, so
                // several sources can feed one name; 0 means no match or all idle.
                if (entry.Key.Value != 0f) {
                    return entry.Key.Value;
                }
            }
            return 0f;
        }

        public InputButtonViewModel GetInputButton (string buttonName, string owner)
        {
            InputButtonViewModel result = null;
            // inputList is a reused buffer of this owner's inputs and is cleared on each call; the
            // search keeps the last button whose identifier equals buttonName and returns null if
            // none does.
            inputList.Clear ();
            for (int i = 0; i < inputs.Count; i++) {
                KeyValuePair<InputViewModel, string> entry = inputs.ElementAt (i);
                if (entry.Value == owner) {
                    inputList.Add (entry.Key);
                }
            }
            if (debug) {
                print (string.Format ("InputList count: {0}", inputList.Count));
            }
            for (int i = 0; i < inputList.Count; i++) {
                for (int j = 0; j < inputList [i].Buttons.Count; j++) {
                    if (debug) {
                        print (string.Format ("Comparing {0} and {1}", buttonName, inputList [i].Buttons [j].Identifier));
                    }
                    if (inputList [i].Buttons [j].Identifier == buttonName) {
                        result = inputList [i].Buttons [j];
                    } else if (debug) {
                        print (string.Format ("No button {0} found", buttonName));
                    }
                }
            }
            return result;
        }
    }
}
