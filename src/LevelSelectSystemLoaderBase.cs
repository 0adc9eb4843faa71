// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
using UniRx;
using UniRx.Triggers;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.IOC;

namespace Draterex
{
    /// <summary>
    /// When the system loads, registers the level-selection view model managers and controllers
    /// with the container.
    /// </summary>
    public class LevelSelectSystemLoaderBase : SystemLoader
    {
        
        
        private LevelSelectManagerController _LevelSelectManagerController;
        
        private LevelController _LevelController;
        
        [Inject]
        public virtual LevelSelectManagerController LevelSelectManagerController
        {
            // Creates the controller through the container if injection left it null, so Load
            // always has an instance to register.
            get
            {
                if ((this._LevelSelectManagerController == null))
                {
                    this._LevelSelectManagerController = (this.Container.CreateInstance(typeof(LevelSelectManagerController)) as LevelSelectManagerController);
                }
                return this._LevelSelectManagerController;
            }
            set
            {
                this._LevelSelectManagerController = value;
            }
        }
        
        [Inject]
        public virtual LevelController LevelController
        {
            // Same fallback creation as above, for LevelController.
            get
            {
                if ((this._LevelController == null))
                {
                    this._LevelController = (this.Container.CreateInstance(typeof(LevelController)) as LevelController);
                }
                return this._LevelController;
            }
            set
            {
                this._LevelController = value;
            }
        }
        
        /// <summary>
        /// Load the System
        /// </summary>
        public override void Load()
        {
            // Register ViewModelManager<LevelSelectManagerViewModel>
            Container.RegisterViewModelManager<LevelSelectManagerViewModel>(new ViewModelManager<LevelSelectManagerViewModel>());
            // Register LevelSelectManagerController
            Container.RegisterController<LevelSelectManagerController>(LevelSelectManagerController);
            
            // Register ViewModelManager<LevelViewModel>
            Container.RegisterViewModelManager<LevelViewModel>(new ViewModelManager<LevelViewModel>());
            // Register LevelController
            Container.RegisterController<LevelController>(LevelController);
        }
    }
}
