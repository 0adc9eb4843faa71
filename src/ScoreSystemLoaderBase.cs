using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
namespace Draterex
{
    /// <summary>
    /// Registers the score view-model manager and the score controller with the IOC container when
    /// the system loads.
    /// </summary>
    public class ScoreSystemLoaderBase : SystemLoader
    {
        private ScoreController _ScoreController;

        /// <summary>
        /// Exposes the  ScoreController to the IOC System.  Injects ScoreController if ScoreController is null
        /// </summary>
        [Inject]
        public virtual ScoreController ScoreController
        {
            get
            {
                // Built lazily through the container so its injections are resolved. A value that
                // was already injected is kept.
                if (_ScoreController == null)
                {
                    _ScoreController = Container.CreateInstance(typeof (ScoreController)) as ScoreController;
                }
                return _ScoreController;
            }
            set { _ScoreController = value; }
        }


        public override void Load()
        {
            // The manager must be registered before the controller so the controller's
            // dependencies can resolve.
            Container.RegisterViewModelManager<ScoreViewModel>(new ViewModelManager<ScoreViewModel>());
            Container.RegisterController<ScoreController>(ScoreController);
        }
    }
}
