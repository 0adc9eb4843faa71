/*
 * Registers the rally game core with the kernel container. For ten kinds of view model it
 * registers a fresh view-model manager and then the matching controller. Each controller comes
 * from an injectable property that builds and caches its own instance through
 * Container.CreateInstance when none was injected. After every pair, it registers a single
 * PRallyGameCoreViewModel instance under the name "PRallyGameCore". That instance is created on
 * the first read of the PRallyGameCore property.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class PRallyGameCoreLoaderBase : SystemLoader
    {
        /// <summary>
        /// Cached named game-core view model; only the PRallyGameCore getter fills it, never the
        /// setter.
        /// </summary>
        private PRallyGameCoreViewModel _PRallyGameCore;
        private GameCoreController _GameCoreController;
        /// <summary>
        /// CarsLoaderBase keeps its own ChaseTargetController field too; each loader builds and
        /// registers a separate instance.
        /// </summary>
        private ChaseTargetController _ChaseTargetController;
        private PRallyGameCoreController _PRallyGameCoreController;
        private CompetitorController _CompetitorController;
        private GirlController _GirlController;
        private PRallyPowerupController _PRallyPowerupController;

        /// <summary>
        /// Backing fields for the controller properties; each stays null until its property is
        /// first read or assigned.
        /// </summary>
        private PRallyLevelController _PRallyLevelController;
        private PowerupController _PowerupController;
        private LevelSelectManagerController _LevelSelectManagerController;
        private LevelController _LevelController;

        public PRallyGameCoreLoaderBase()
        {
        }

        /// <summary>
        /// The setter is empty, so any value assigned here, injected or not, is dropped and the
        /// getter's own model is used.
        /// </summary>
        [Inject("PRallyGameCore")]
        public virtual PRallyGameCoreViewModel PRallyGameCore
        {
            get
            {
                if (_PRallyGameCore == null)
                {
                    // CreateViewModel runs once under the same name the Inject attribute uses.
                    // Later reads return the cached model, so every reader of this property gets
                    // one shared instance.
                    _PRallyGameCore = this.CreateViewModel<PRallyGameCoreViewModel>("PRallyGameCore");
                }
                return _PRallyGameCore;
            }
            set {}
        }

        /// <summary>
        /// Every controller property below follows the same pattern. An injected or assigned value
        /// is kept; otherwise the first read creates one and caches it. Assigning null makes the
        /// next read create another.
        /// </summary>
        [Inject]
        public virtual GameCoreController GameCoreController
        {
            get
            {
                if (_GameCoreController == null)
                {
                    // The 'as' cast gives null if CreateInstance returns another type, and the
                    // getter then tries again on each read.
                    _GameCoreController = this.Container.CreateInstance(typeof(GameCoreController)) as GameCoreController;
                }
                return _GameCoreController;
            }
            set
            {
                _GameCoreController = value;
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

        [Inject]
        public virtual PRallyGameCoreController PRallyGameCoreController
        {
            get
            {
                if (_PRallyGameCoreController == null)
                {
                    _PRallyGameCoreController = this.Container.CreateInstance(typeof(PRallyGameCoreController)) as PRallyGameCoreController;
                }
                return _PRallyGameCoreController;
            }
            set
            {
                _PRallyGameCoreController = value;
            }
        }

        [Inject]
        public virtual CompetitorController CompetitorController
        {
            get
            {
                if (_CompetitorController == null)
                {
                    _CompetitorController = this.Container.CreateInstance(typeof(CompetitorController)) as CompetitorController;
                }
                return _CompetitorController;
            }
            set
            {
                _CompetitorController = value;
            }
        }

        [Inject]
        public virtual GirlController GirlController
        {
            get
            {
                if (_GirlController == null)
                {
                    _GirlController = this.Container.CreateInstance(typeof(GirlController)) as GirlController;
                }
                return _GirlController;
            }
            set
            {
                _GirlController = value;
            }
        }

        [Inject]
        public virtual PRallyPowerupController PRallyPowerupController
        {
            get
            {
                if (_PRallyPowerupController == null)
                {
                    _PRallyPowerupController = this.Container.CreateInstance(typeof(PRallyPowerupController)) as PRallyPowerupController;
                }
                return _PRallyPowerupController;
            }
            set
            {
                _PRallyPowerupController = value;
            }
        }

        [Inject]
        public virtual PRallyLevelController PRallyLevelController
        {
            get
            {
                if (_PRallyLevelController == null)
                {
                    _PRallyLevelController = this.Container.CreateInstance(typeof(PRallyLevelController)) as PRallyLevelController;
                }
                return _PRallyLevelController;
            }
            set
            {
                _PRallyLevelController = value;
            }
        }

        [Inject]
        public virtual PowerupController PowerupController
        {
            get
            {
                if (_PowerupController == null)
                {
                    _PowerupController = this.Container.CreateInstance(typeof(PowerupController)) as PowerupController;
                }
                return _PowerupController;
            }
            set
            {
                _PowerupController = value;
            }
        }

        [Inject]
        public virtual LevelSelectManagerController LevelSelectManagerController
        {
            get
            {
                if (_LevelSelectManagerController == null)
                {
                    _LevelSelectManagerController = this.Container.CreateInstance(typeof(LevelSelectManagerController)) as LevelSelectManagerController;
                }
                return _LevelSelectManagerController;
            }
            set
            {
                _LevelSelectManagerController = value;
            }
        }

        [Inject]
        public virtual LevelController LevelController
        {
            get
            {
                if (_LevelController == null)
                {
                    _LevelController = this.Container.CreateInstance(typeof(LevelController)) as LevelController;
                }
                return _LevelController;
            }
            set
            {
                _LevelController = value;
            }
        }

        /// <summary>
        /// Each pair registers the manager first and then the controller, in a fixed order from
        /// GameCore through Level.
        /// </summary>
        public override void Load()
        {
            this.Container.RegisterViewModelManager<GameCoreViewModel>(new ViewModelManager<GameCoreViewModel>());
            this.Container.RegisterController<GameCoreController>(this.GameCoreController);
            // The ChaseTargetViewModel manager and the ChaseTarget controller are registered here
            // and also in CarsLoaderBase, each time with new objects. When both loaders run, which
            // registration the container keeps depends on the container and on the order the
            // loaders run in.
            this.Container.RegisterViewModelManager<ChaseTargetViewModel>(new ViewModelManager<ChaseTargetViewModel>());
            this.Container.RegisterController<ChaseTargetController>(this.ChaseTargetController);
            this.Container.RegisterViewModelManager<PRallyGameCoreViewModel>(new ViewModelManager<PRallyGameCoreViewModel>());
            this.Container.RegisterController<PRallyGameCoreController>(this.PRallyGameCoreController);
            // This registers the manager for CompetitorViewModel, the type that
            // CompetitorAIMovementBase views cast their model to.
            this.Container.RegisterViewModelManager<CompetitorViewModel>(new ViewModelManager<CompetitorViewModel>());
            this.Container.RegisterController<CompetitorController>(this.CompetitorController);
            this.Container.RegisterViewModelManager<GirlViewModel>(new ViewModelManager<GirlViewModel>());
            this.Container.RegisterController<GirlController>(this.GirlController);
            this.Container.RegisterViewModelManager<PRallyPowerupViewModel>(new ViewModelManager<PRallyPowerupViewModel>());
            this.Container.RegisterController<PRallyPowerupController>(this.PRallyPowerupController);
            this.Container.RegisterViewModelManager<PRallyLevelViewModel>(new ViewModelManager<PRallyLevelViewModel>());
            this.Container.RegisterController<PRallyLevelController>(this.PRallyLevelController);
            this.Container.RegisterViewModelManager<PowerupViewModel>(new ViewModelManager<PowerupViewModel>());
            this.Container.RegisterController<PowerupController>(this.PowerupController);
            this.Container.RegisterViewModelManager<LevelSelectManagerViewModel>(new ViewModelManager<LevelSelectManagerViewModel>());
            this.Container.RegisterController<LevelSelectManagerController>(this.LevelSelectManagerController);
            this.Container.RegisterViewModelManager<LevelViewModel>(new ViewModelManager<LevelViewModel>());
            this.Container.RegisterController<LevelController>(this.LevelController);
            // Registered last, after its manager and controller. Reading PRallyGameCore here
            // creates the view model if nothing read it earlier. It is then registered under the
            // same name the Inject attribute requests.
            this.Container.RegisterViewModel<PRallyGameCoreViewModel>(this.PRallyGameCore, "PRallyGameCore");

        }
    }
}
