/*
 * Turns one split command line into an action on the running scene. Run switches on the first word
 * and resolves the named objects through Find, which throws when a path matches nothing. It then
 * hands them to Host to advance frames, send messages, set axes, press keys or raise trigger and
 * collision contacts. Show and ShowModels write the state of an object or a view model manager to
 * Host.Out, formatting numbers with F and nested values with Value. Exceptions from parsing or
 * from missing objects leave Run and reach Game.Run, which prints them as an error line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;
using uFrame.MVVM;
using ParticlePlayground;

namespace Example
{
    // The typed commands: each does what the player, an animation event or the physics would.
    public static class Commands
    {
        /// <summary>
        /// w[0] picks the command and the later words are its arguments. Too few words make an
        /// index lookup throw IndexOutOfRangeException, which surfaces like any other error.
        /// </summary>
        public static void Run(string[] w)
        {
            switch (w[0])
            {
                case "frames": Host.Frames(int.Parse(w[1])); break;
                case "send":
                    // Words from the fourth on are passed on unchanged as strings. A false result
                    // is reported as a line of output rather than thrown.
                    if (!Host.Send(Find(w[1]), w[2], w.Skip(3).ToArray()))
                        Host.Out.WriteLine("no method " + w[2] + " on " + w[1]);
                    break;
                case "show":
                    // An object path wins over a manager name: a view model manager is resolved
                    // under the name only when no object has that path. If that resolution is not
                    // a manager, the else branch runs Find, which throws "no object".
                    if (Host.Find(w[1]) == null && uFrameKernel.Container.Resolve(typeof(IViewModelManager), w[1]) is IViewModelManager models) ShowModels(models);
                    else Show(Find(w[1]));
                    break;
                case "axis": Host.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                // Any second word other than exactly "on" switches the toggle off.
                case "toggle": Find(w[1]).GetComponent<Toggle>().isOn = w[2] == "on"; break;
                case "click": Pointer(Find(w[1]), EventTriggerType.PointerClick); break;
                case "down": Pointer(Find(w[1]), EventTriggerType.PointerDown); break;
                case "up": Pointer(Find(w[1]), EventTriggerType.PointerUp); break;
                // The key press is followed by exactly one frame before the next command is read.
                case "key": Host.PressButton(w[1]); Host.Frame(); break;
                case "trigger": Host.Trigger(Find(w[1]), Find(w[2])); break;
                case "collide": Host.Collide(Find(w[1]), Find(w[2]), float.Parse(w[3], CultureInfo.InvariantCulture)); break;
                case "move": Find(w[1]).transform.position = new Vector3(Num(w[2]), Num(w[3]), Num(w[4])); break;
                case "quit": Application.Quit(); break;
                default: Host.Out.WriteLine("unknown command " + w[0]); break;
            }
        }

        static GameObject Find(string path)
        {
            var go = Host.Find(path);
            if (go == null) throw new ArgumentException("no object " + path);
            return go;
        }

        // A pointer event on the object's EventTrigger; a click also presses its Button.
        static void Pointer(GameObject go, EventTriggerType type)
        {
            var trigger = go.GetComponent<EventTrigger>();
            if (trigger != null) trigger.Raise(type);
            var button = go.GetComponent<Button>();
            // Only a click reaches the Button, and only when the Button is active and enabled.
            // Down and up go to the EventTrigger alone.
            if (type == EventTriggerType.PointerClick && button != null && button.isActiveAndEnabled) button.onClick.Invoke();
        }

        static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>
        /// Prints at most two decimals with a dot separator and drops trailing zeros: 2f prints
        /// "2", 1.5f prints "1.5" and 0.126f prints "0.13".
        /// </summary>
        static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

        static string Value(object v)
        {
            if (v == null) return "null";
            if (v is float f) return F(f);
            // Strings are excluded because they are enumerable too. Other collections recurse, so
            // a list of 1f and 2.5f prints "[1, 2.5]".
            if (v is IEnumerable e && !(v is string)) return "[" + string.Join(", ", e.Cast<object>().Select(Value)) + "]";
            return v.ToString();
        }

        // The view models a manager holds (e.g. "Input": the input models), with their properties.
        static void ShowModels(IViewModelManager models)
        {
            foreach (var vm in models)
            {
                Host.Out.WriteLine(vm.ToString());
                foreach (var p in vm.GetViewModelProperties())
                    Host.Out.WriteLine("    " + p.Property.PropertyName + " = " + Value(p.Property.ObjectValue));
            }
        }

        public static void Show(GameObject go)
        {
            Host.Out.WriteLine(Host.PathOf(go.transform) + (go.activeInHierarchy ? " active" : " inactive") + " at " + go.transform.position);
            if (go.transform is RectTransform r) Host.Out.WriteLine("  anchored at " + r.anchoredPosition);
            // The checks form an else-if chain, so each component prints at most one line, for the
            // first type it matches.
            foreach (var c in go.GetComponents<Component>())
            {
                if (c is Text t) Host.Out.WriteLine("  text: " + t.text);
                else if (c is Image i) Host.Out.WriteLine("  colour: " + i.color);
                else if (c is Toggle tg) Host.Out.WriteLine("  toggle: " + (tg.isOn ? "on" : "off"));
                else if (c is Slider s) Host.Out.WriteLine("  slider: " + F(s.value));
                else if (c is CanvasGroup g) Host.Out.WriteLine("  alpha: " + F(g.alpha));
                else if (c is BlurOptimized b) Host.Out.WriteLine("  blur: " + (b.enabled ? "on" : "off") + " size " + F(b.blurSize));
                else if (c is Rigidbody body) Host.Out.WriteLine("  body: velocity " + body.velocity + " mass " + F(body.mass));
                else if (c is VehicleParent v) Host.Out.WriteLine("  vehicle: ignition " + (v.engine.ignition ? "on" : "off") + " accel " + F(v.accelInput) + " brake " + F(v.brakeInput) + " steer " + F(v.steerInput));
                else if (c is PlaygroundParticlesC pc) Host.Out.WriteLine("  particles: emit " + (pc.emit ? "on" : "off") + ", emitted " + pc.emitted);
                else if (c is ParticleSystem ps) Host.Out.WriteLine("  particle system: " + (ps.IsAlive(false) ? "alive" : "done"));
                else if (c is GearboxTransmission gb) Host.Out.WriteLine("  gears: " + string.Join(", ", gb.gears.Select(g => F(g.ratio) + "/" + F(g.maxRPM))));
                else if (c is MeshRenderer m) Host.Out.WriteLine("  material: " + m.material.name);
            }
            foreach (var view in go.GetComponents<ViewBase>())
            {
                var vm = view.ViewModelObject;
                Host.Out.WriteLine("  " + view.GetType().Name + ": " + (vm == null ? "no view model" : vm.ToString()));
                if (vm != null)
                    foreach (var p in vm.GetViewModelProperties())
                        Host.Out.WriteLine("    " + p.Property.PropertyName + " = " + Value(p.Property.ObjectValue));
            }
            // Texts under each child, inactive ones included, are named by their path relative to
            // this object. The object's path plus the separator is cut off, so
            // Menu/Main/Buttons/Label under Menu/Main prints as Buttons/Label.
            foreach (Transform child in go.transform)
                foreach (var t in child.GetComponentsInChildren<Text>(true))
                    Host.Out.WriteLine("  " + Host.PathOf(t.transform).Substring(Host.PathOf(go.transform).Length + 1) + ": " + t.text);
        }
    }
}
