using uFrame.Kernel;
using uFrame.IOC;
using uFrame;
using Invert.Data;
using Invert.StateMachine;

namespace Draterex
{
    /// <summary>
    /// Handles binding everything together ToProperties with the IOC Container
    /// </summary>
    public class GameCoreLoader : GameCoreLoaderBase {
        /// <summary>
        /// Adds nothing yet; keep the base call so the generated bindings still register.
        /// </summary>
        public override void Load() {
            base.Load();
        }
    }
}
