/*
 * Checks how the input view models and InputService turn the axis, the on-screen buttons and
 * touches into steering, and how the tracking camera follows its target. The helpers reach into
 * the running game: Service finds the live InputService, Model resolves an input view model by
 * identifier from the kernel's Input view model manager, and Press raises an EventTrigger event on
 * a HUD button as a pointer would. The tests mix harness commands (axis, frames, show) with these
 * direct calls and read the values back after each frame.
 */
using System.Linq;
using uFrame.Kernel;
using uFrame.MVVM;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Draterex.Tests
{
    public class InputCameraTests
    {
        /// <summary>
        /// Looked up on each use, so it finds the instance in whichever scene is loaded.
        /// </summary>
        static InputService Service { get { return Object.FindObjectOfType<InputService>(); } }

        static InputViewModel Model(string id)
        {
            // Single throws if no model, or more than one, has the identifier.
            return uFrameKernel.Container.Resolve<IViewModelManager>("Input").OfType<InputViewModel>().Single(m => m.Identifier == id);
        }

        static void Press(string button, EventTriggerType type)
        {
            // The path is rooted at the race HUD canvas, and the object there must carry an
            // EventTrigger.
            Host.Find("Race/HUDCanvas/" + button).GetComponent<EventTrigger>().Raise(type);
        }

        [Fact]
        public void TheAxisAndTheOnScreenButtonsSteerThePlayer()
        {
            using (var play = new Play())
            {
                play.ToRace();
                var shown = play.Run("axis Horizontal 1", "frames 1", "show Input");
                Assert.Contains("InputViewModel(Horizontal)\n    Value = 1\n    Active = True", shown.Replace("\r", ""));
                // GetInput takes the player first and the input name second; GetInputButton below
                // takes them the other way round.
                Assert.Equal(1f, Service.GetInput("Player1", "Horizontal"));
                // The axis goes back to 0 so that the on-screen button alone sets the value.
                play.Run("axis Horizontal 0");
                Press("Left", EventTriggerType.PointerDown);
                Assert.Contains("Active = True", play.Run("frames 1", "show Race/HUDCanvas/Left"));
                Assert.Equal(-1f, Service.GetInput("Player1", "Horizontal"));
                Press("Left", EventTriggerType.PointerUp);
                play.Run("frames 1");
                Assert.Equal(0f, Service.GetInput("Player1", "Horizontal"));
                Assert.Equal(0f, Service.GetInput("Player1", "Vertical"));
                // Player1 has no button named Up, so the lookup returns null.
                Assert.Null(Service.GetInputButton("Up", "Player1"));
            }
        }

        [Fact]
        public void EveryInputIsPolledButtonsAreSummedAndClampedAndCommandsFireOnZeroCrossings()
        {
            using (var play = new Play())
            {
                play.ToRace();
                var buttons = Model("HorizontalButtons");
                int activations = 0;
                // Counts each ActivateInput command, which fires when the summed value leaves
                // zero.
                buttons.ActivateInput.Subscribe(_ => activations++);
                play.Run("axis Horizontal 0.5");
                Press("Left", EventTriggerType.PointerDown);
                play.Run("frames 3");
                Assert.Equal(-1f, buttons.Value);
                // With the axis at 0.5 and Left held, the button model reads -1 while GetInput
                // reports the axis's 0.5.
                Assert.Equal(0.5f, Service.GetInput("Player1", "Horizontal"));
                Press("Right", EventTriggerType.PointerDown);
                play.Run("frames 1");
                // Left and Right held together sum to -1 + 1 = 0, which deactivates the model.
                Assert.Equal(0f, buttons.Value);
                Assert.False(buttons.Active);
                // Setting Left's value to 1 while Right is still held sums to 1 + 1 = 2, clamped
                // to 1.
                Service.GetInputButton("Left", "Player1").Value = 1;
                play.Run("frames 1");
                Assert.Equal(1f, buttons.Value);
                Assert.True(buttons.Active);
                // Two crossings away from zero, 0 to -1 and then 0 to 1, give two activations; the
                // move from -1 back to 0 gives none.
                Assert.Equal(2, activations);
            }
        }

        [Fact]
        public void ATouchInTheLowerHalfSteersTowardItsSide()
        {
            using (var play = new Play())
            {
                var touch = Model("HorizontalTouch");
                // No ToRace here: the HorizontalTouch model already exists in the first scene.
                Host.SetTouches(new Touch { position = new Vector2(100, 100) });
                play.Run("frames 1");
                // A touch at x 100 steers left to -1, and one at x 1000 steers right to 1.
                Assert.Equal(-1f, touch.Value);
                Assert.True(touch.Active);
                Host.SetTouches(new Touch { position = new Vector2(1000, 100) });
                play.Run("frames 1");
                Assert.Equal(1f, Service.GetInput("Player1", "Horizontal"));
                Host.SetTouches(new Touch { position = new Vector2(1000, 600) });
                play.Run("frames 1");
                // At y 600 the touch no longer steers, so the value is 0 and the model is
                // inactive.
                Assert.Equal(0f, touch.Value);
                Assert.False(touch.Active);
            }
        }

        [Fact]
        public void TheTrackingCameraFollowsItsTargetWithTheOffsetWhileTracking()
        {
            using (var play = new Play())
            {
                play.ToRace();
                var camera = Host.Find("Race/CameraRig").GetComponent<TrackingCameraView>();
                var target = Host.Find("Race/CameraTarget").GetComponent<WorldObjectView>().WorldObject;
                // The target is set, but the rig stays at its rest position (0, 45, -30) until
                // _tracking is true.
                camera.TrackingCamera.ExecuteCameraTrack(target);
                target.Position = new Vector3(10, 0, 5);
                Assert.Contains("Race/CameraRig active at (0.0, 45.0, -30.0)", play.Run("frames 1", "show Race/CameraRig"));
                camera._tracking = true;
                var shown = play.Run("frames 1", "show Race/CameraRig");
                // The rest position acts as the offset: target (10, 0, 5) plus (0, 45, -30) gives
                // (10, 45, -25), and (-4, 2, 8) gives (-4, 47, -22).
                Assert.Contains("at (10.0, 45.0, -25.0)", shown);
                Assert.Contains("TrackingTarget = WorldObjectViewModel(", shown);
                target.Position = new Vector3(-4, 2, 8);
                Assert.Contains("at (-4.0, 47.0, -22.0)", play.Run("frames 1", "show Race/CameraRig"));
            }
        }
    }
}
