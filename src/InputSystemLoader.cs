/*
 * Loads the input system by running the base loader's Load and adding nothing.
 */
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
namespace Draterex
{
    public class InputSystemLoader : InputSystemLoaderBase
    {
        public override void Load()
        {
            base.Load();
        }
    }
}
