/*
 * Registers the game core and world object MVVM pieces with the dependency container. For each of
 * the two view model types, it registers a new ViewModelManager and then the controller read from
 * the matching property. Each property returns an injected controller if one was set; otherwise it
 * asks the container to create one once and keeps it.
 */
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using uFrame.IOC;
using UnityEngine;
using uFrame.MVVM.Services;

namespace Draterex
{
    public class GameCoreLoaderBase : SystemLoader
    {
        private GameCoreController _GameCoreController;
        private WorldObjectController _WorldObjectController;
        
        public GameCoreLoaderBase()
        {
        }
        
        [Inject]
        public virtual GameCoreController GameCoreController
        {
            get
            {
                // Because creation is lazy, Load still registers a controller when injection has
                // not supplied one, and later reads return that same instance.
                if (_GameCoreController == null)
                    _GameCoreController = this.Container.CreateInstance(typeof(GameCoreController)) as GameCoreController;
                return _GameCoreController;
            }
            set { _GameCoreController = value; }
        }
        
        [Inject]
        public virtual WorldObjectController WorldObjectController
        {
            get
            {
                if (_WorldObjectController == null)
                    _WorldObjectController = this.Container.CreateInstance(typeof(WorldObjectController)) as WorldObjectController;
                return _WorldObjectController;
            }
            set { _WorldObjectController = value; }
        }
        
        public override void Load()
        {
            Container.RegisterViewModelManager<GameCoreViewModel>(new ViewModelManager<GameCoreViewModel>());
            Container.RegisterController<GameCoreController>(GameCoreController);
            Container.RegisterViewModelManager<WorldObjectViewModel>(new ViewModelManager<WorldObjectViewModel>());
            Container.RegisterController<WorldObjectController>(WorldObjectController);
        }
    }
}
