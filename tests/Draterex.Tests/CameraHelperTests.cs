/*
 * Drives the race scene through the Play harness to check the HUD's FPS label and a camera shake
 * that moves the overview rig off its rest position and later returns it there.
 */
using Xunit;

namespace Draterex.Tests
{
    public class CameraHelperTests
    {
        [Fact]
        public void FpsTextAndShakeRunOnTheRaceCameraRig()
        {
            using (var play = new Play())
            {
                play.ToRace();
                Assert.Contains("text: FPS: 64", play.Run("frames 20", "show Race/HUDCanvas/FPS"));
                Assert.Contains("Race/Overview active at (0.0, 45.0, -30.0)", play.Run("show Race/Overview"));
                // Two frames after ShakeCamera is sent, the Shake child must have left the rig's
                // rest position.
                var shaken = play.Run("send Race/Overview/Shake ShakeCamera", "frames 2", "show Race/Overview/Shake");
                Assert.DoesNotContain("at (0.0, 45.0, -30.0)", shaken);
                // By 200 frames later the shake has ended and left the rig exactly where it
                // started.
                Assert.Contains("at (0.0, 45.0, -30.0)", play.Run("frames 200", "show Race/Overview/Shake"));
            }
        }
    }
}
