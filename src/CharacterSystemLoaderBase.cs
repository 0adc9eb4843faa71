/*
 * Registers the character and driver parts with the kernel container: for each one, a fresh
 * view-model manager and then its controller. A controller comes from injection when one is
 * supplied; otherwise the property builds one lazily and caches it in the backing field.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class CharacterSystemLoaderBase : SystemLoader
    {
        private CharacterController _CharacterController;
        private DriverController _DriverController;

        public CharacterSystemLoaderBase()
        {
        }

        /// <summary>
        /// Setting null clears the cache, so the next read builds a new controller through
        /// Container.CreateInstance.
        /// </summary>
        [Inject]
        public virtual CharacterController CharacterController
        {
            get
            {
                if (_CharacterController == null)
                {
                    _CharacterController = this.Container.CreateInstance(typeof(CharacterController)) as CharacterController;
                }
                return _CharacterController;
            }
            set
            {
                _CharacterController = value;
            }
        }

        [Inject]
        public virtual DriverController DriverController
        {
            get
            {
                if (_DriverController == null)
                {
                    _DriverController = this.Container.CreateInstance(typeof(DriverController)) as DriverController;
                }
                return _DriverController;
            }
            set
            {
                _DriverController = value;
            }
        }

        /// <summary>
        /// Reading the controller properties here creates them if needed. Load therefore works
        /// whether or not injection supplied them first.
        /// </summary>
        public override void Load()
        {
            this.Container.RegisterViewModelManager<CharacterViewModel>(new ViewModelManager<CharacterViewModel>());
            this.Container.RegisterController<CharacterController>(this.CharacterController);
            this.Container.RegisterViewModelManager<DriverViewModel>(new ViewModelManager<DriverViewModel>());
            this.Container.RegisterController<DriverController>(this.DriverController);

        }
    }
}
