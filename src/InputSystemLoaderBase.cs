/*
 * Registers the input system with the container: for input view models and for input-button view
 * models it registers a new view-model manager and then the matching controller.
 */
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Attributes;
namespace Draterex
{
    public class InputSystemLoaderBase : SystemLoader
    {
        
        private InputController _InputController;

        [Inject]
        public virtual InputController InputController
        {
            get
            {
                // If injection left the field null, the first read creates the controller through
                // the container, so this getter does not return null.
                if ((this._InputController == null))
                {
                    this._InputController = (Container.CreateInstance(typeof(InputController)) as InputController);
                }
                return _InputController;
            }
            set
            {
                _InputController = value;
            }
        }

        private InputButtonController _InputButtonController;

        [Inject]
        public virtual InputButtonController InputButtonController
        {
            get
            {
                if ((this._InputButtonController == null))
                {
                    this._InputButtonController = (Container.CreateInstance(typeof(InputButtonController)) as InputButtonController);
                }
                return _InputButtonController;
            }
            set
            {
                _InputButtonController = value;
            }
        }
        public override void Load()
        {
            // Load reads the controller properties, so a controller the container did not inject
            // is created here at registration time.
            this.Container.RegisterViewModelManager<InputViewModel>(new ViewModelManager<InputViewModel>());
            Container.RegisterController<InputController>(this.InputController);
            // Input InputButton
            this.Container.RegisterViewModelManager<InputButtonViewModel>(new ViewModelManager<InputButtonViewModel>());
            Container.RegisterController<InputButtonController>(this.InputButtonController);
        }
    }
}
