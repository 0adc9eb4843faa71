/*
 * Registers the cars system with the kernel container: a view-model manager and a controller for
 * world objects, cars and chase targets. Each controller property is marked for injection. If no
 * controller was injected, the property builds one through Container.CreateInstance on first read.
 * Load reads these properties, so it does not need them to be injected beforehand.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class CarsLoaderBase : SystemLoader
    {
        private WorldObjectController _WorldObjectController;
        private CarController _CarController;
        private ChaseTargetController _ChaseTargetController;

        public CarsLoaderBase()
        {
        }

        /// <summary>
        /// Lazy getter: the first read creates the instance and caches it in the field. Assigning
        /// null through the setter makes the next read create a fresh one. The 'as' cast gives null
        /// if CreateInstance returns another type, and each later read then tries again.
        /// </summary>
        [Inject]
        public virtual WorldObjectController WorldObjectController
        {
            get
            {
                if (_WorldObjectController == null)
                {
                    _WorldObjectController = this.Container.CreateInstance(typeof(WorldObjectController)) as WorldObjectController;
                }
                return _WorldObjectController;
            }
            set
            {
                _WorldObjectController = value;
            }
        }

        [Inject]
        public virtual CarController CarController
        {
            get
            {
                if (_CarController == null)
                {
                    _CarController = this.Container.CreateInstance(typeof(CarController)) as CarController;
                }
                return _CarController;
            }
            set
            {
                _CarController = value;
            }
        }

        [Inject]
        public virtual ChaseTargetController ChaseTargetController
        {
            get
            {
                if (_ChaseTargetController == null)
                {
                    _ChaseTargetController = this.Container.CreateInstance(typeof(ChaseTargetController)) as ChaseTargetController;
                }
                return _ChaseTargetController;
            }
            set
            {
                _ChaseTargetController = value;
            }
        }

        /// <summary>
        /// Each manager is registered just before its controller, in the order world object, car,
        /// chase target. Every call builds new manager objects, so running Load twice registers new
        /// managers again.
        /// </summary>
        public override void Load()
        {
            this.Container.RegisterViewModelManager<WorldObjectViewModel>(new ViewModelManager<WorldObjectViewModel>());
            this.Container.RegisterController<WorldObjectController>(this.WorldObjectController);
            this.Container.RegisterViewModelManager<CarViewModel>(new ViewModelManager<CarViewModel>());
            this.Container.RegisterController<CarController>(this.CarController);
            this.Container.RegisterViewModelManager<ChaseTargetViewModel>(new ViewModelManager<ChaseTargetViewModel>());
            this.Container.RegisterController<ChaseTargetController>(this.ChaseTargetController);

        }
    }
}
