/*
 * Registers the menu system with the uFrame container: one view model manager and one controller
 * for each of fifteen view model types, then a single shared MenuManagerViewModel under the name
 * "MenuManager". Controllers come from [Inject] properties; if the container has not set one, its
 * getter creates it through Container.CreateInstance and keeps it. Load reads each controller
 * property right after registering the matching view model manager, so any controller that was not
 * injected is built at that point. The MenuManager view model is created on demand through
 * CreateViewModel and registered last.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.IOC;
using UniRx;

namespace Draterex 
{
    /// <summary>
    /// Each controller type appears three times: a backing field, an injectable property and a
    /// RegisterController line in Load.
    /// </summary>
    public class MenuSystemLoaderBase : SystemLoader
    {
        /// <summary>
        /// Stays null until the MenuManager getter first runs, because the property's setter never
        /// writes it.
        /// </summary>
        private MenuManagerViewModel _MenuManager;
        private MenuManagerController _MenuManagerController;
        private GameHUDController _GameHUDController;
        private MenuItemController _MenuItemController;
        private SubMenuController _SubMenuController;
        private MenuPauseController _MenuPauseController;
        private MenuSettingsController _MenuSettingsController;
        private MenuSettingsPageController _MenuSettingsPageController;
        private MenuTransitionController _MenuTransitionController;
        private SettingItemController _SettingItemController;
        private ResultScreenController _ResultScreenController;
        private SharedElementController _SharedElementController;
        private MenuPopupController _MenuPopupController;
        private PopUpEffectController _PopUpEffectController;
        private LoadingScreenController _LoadingScreenController;
        private ReloadButtonController _ReloadButtonController;
        /// <summary>
        /// Injected by the name "MenuManager". The setter body is empty, so any value the container
        /// injects is dropped, and the getter still creates its own view model with CreateViewModel
        /// under that name, once, caching it in the field.
        /// </summary>
        [Inject("MenuManager")]
        public virtual MenuManagerViewModel MenuManager
        {
             get
             {
                 if (_MenuManager == null)
                 {
                     _MenuManager = this.CreateViewModel<MenuManagerViewModel>("MenuManager");
                 }
                 return _MenuManager; 
             }
             set
             {
      
             }
        }
        /// <summary>
        /// If the container injects a controller, the setter stores it and the getter returns it
        /// unchanged; otherwise the first read builds one with Container.CreateInstance.
        /// </summary>
        [Inject]
        public virtual MenuManagerController MenuManagerController
        {
             get
             {
 			    if (_MenuManagerController == null)
                 {
                    // The as cast yields null if CreateInstance returns a different type; the
                    // field then stays null and the next read tries again.
                    _MenuManagerController = Container.CreateInstance(typeof(MenuManagerController)) as MenuManagerController;
	             }
                 return _MenuManagerController; 
             }
             set
             {
                 _MenuManagerController = value;
             }
        }
        /// <summary>
        /// Same lazy pattern: an injected value is kept, otherwise one is created on first read and
        /// cached.
        /// </summary>
        [Inject]
        public virtual GameHUDController GameHUDController
        {
             get
             {
 			    if (_GameHUDController == null)
                 {
                    _GameHUDController = Container.CreateInstance(typeof(GameHUDController)) as GameHUDController;
	             }
                 return _GameHUDController; 
             }
             set
             {
                 _GameHUDController = value;
             }
        }
        /// <summary>
        /// Created on demand in the same way; Load registers it after the MenuItemViewModel
        /// manager.
        /// </summary>
        [Inject]
        public virtual MenuItemController MenuItemController
        {
             get
             {
 			    if (_MenuItemController == null)
                 {
                    _MenuItemController = Container.CreateInstance(typeof(MenuItemController)) as MenuItemController;
	             }
                 return _MenuItemController; 
             }
             set
             {
                 _MenuItemController = value;
             }
        }
        /// <summary>
        /// Same lazy creation; Load registers it next to the SubMenuViewModel manager.
        /// </summary>
        [Inject]
        public virtual SubMenuController SubMenuController
        {
             get
             {
 			    if (_SubMenuController == null)
                 {
                    _SubMenuController = Container.CreateInstance(typeof(SubMenuController)) as SubMenuController;
	             }
                 return _SubMenuController; 
             }
             set
             {
                 _SubMenuController = value;
             }
        }
        /// <summary>
        /// Same pattern; reading this property anywhere before Load also creates and caches the
        /// controller.
        /// </summary>
        [Inject]
        public virtual MenuPauseController MenuPauseController
        {
             get
             {
 			    if (_MenuPauseController == null)
                 {
                    _MenuPauseController = Container.CreateInstance(typeof(MenuPauseController)) as MenuPauseController;
	             }
                 return _MenuPauseController; 
             }
             set
             {
                 _MenuPauseController = value;
             }
        }
        /// <summary>
        /// Same pattern; its instance is the one Load registers alongside MenuSettingsViewModel.
        /// </summary>
        [Inject]
        public virtual MenuSettingsController MenuSettingsController
        {
             get
             {
 			    if (_MenuSettingsController == null)
                 {
                    _MenuSettingsController = Container.CreateInstance(typeof(MenuSettingsController)) as MenuSettingsController;
	             }
                 return _MenuSettingsController; 
             }
             set
             {
                 _MenuSettingsController = value;
             }
        }
        [Inject]
        public virtual MenuSettingsPageController MenuSettingsPageController
        {
             get
             {
 			    if (_MenuSettingsPageController == null)
                 {
                    _MenuSettingsPageController = Container.CreateInstance(typeof(MenuSettingsPageController)) as MenuSettingsPageController;
	             }
                 return _MenuSettingsPageController; 
             }
             set
             {
                 _MenuSettingsPageController = value;
             }
        }
        [Inject]
        public virtual MenuTransitionController MenuTransitionController
        {
             get
             {
 			    if (_MenuTransitionController == null)
                 {
                    _MenuTransitionController = Container.CreateInstance(typeof(MenuTransitionController)) as MenuTransitionController;
	             }
                 return _MenuTransitionController; 
             }
             set
             {
                 _MenuTransitionController = value;
             }
        }
        [Inject]
        public virtual SettingItemController SettingItemController
        {
             get
             {
 			    if (_SettingItemController == null)
                 {
                    _SettingItemController = Container.CreateInstance(typeof(SettingItemController)) as SettingItemController;
	             }
                 return _SettingItemController; 
             }
             set
             {
                 _SettingItemController = value;
             }
        }
        /// <summary>
        /// Same pattern; once cached, later reads return that instance, including after Load.
        /// </summary>
        [Inject]
        public virtual ResultScreenController ResultScreenController
        {
             get
             {
 			    if (_ResultScreenController == null)
                 {
                    _ResultScreenController = Container.CreateInstance(typeof(ResultScreenController)) as ResultScreenController;
	             }
                 return _ResultScreenController; 
             }
             set
             {
                 _ResultScreenController = value;
             }
        }
        [Inject]
        public virtual SharedElementController SharedElementController
        {
             get
             {
 			    if (_SharedElementController == null)
                 {
                    _SharedElementController = Container.CreateInstance(typeof(SharedElementController)) as SharedElementController;
	             }
                 return _SharedElementController; 
             }
             set
             {
                 _SharedElementController = value;
             }
        }
        [Inject]
        public virtual MenuPopupController MenuPopupController
        {
             get
             {
 			    if (_MenuPopupController == null)
                 {
                    _MenuPopupController = Container.CreateInstance(typeof(MenuPopupController)) as MenuPopupController;
	             }
                 return _MenuPopupController; 
             }
             set
             {
                 _MenuPopupController = value;
             }
        }
        [Inject]
        public virtual PopUpEffectController PopUpEffectController
        {
             get
             {
 			    if (_PopUpEffectController == null)
                 {
                    _PopUpEffectController = Container.CreateInstance(typeof(PopUpEffectController)) as PopUpEffectController;
	             }
                 return _PopUpEffectController; 
             }
             set
             {
                 _PopUpEffectController = value;
             }
        }
        [Inject]
        public virtual LoadingScreenController LoadingScreenController
        {
             get
             {
 			    if (_LoadingScreenController == null)
                 {
                    _LoadingScreenController = Container.CreateInstance(typeof(LoadingScreenController)) as LoadingScreenController;
	             }
                 return _LoadingScreenController; 
             }
             set
             {
                 _LoadingScreenController = value;
             }
        }
        /// <summary>
        /// The last controller property; Load registers it just before the MenuManager view model.
        /// </summary>
        [Inject]
        public virtual ReloadButtonController ReloadButtonController
        {
             get
             {
 			    if (_ReloadButtonController == null)
                 {
                    _ReloadButtonController = Container.CreateInstance(typeof(ReloadButtonController)) as ReloadButtonController;
	             }
                 return _ReloadButtonController; 
             }
             set
             {
                 _ReloadButtonController = value;
             }
        }
        /// <summary>
        /// Each pair registers a new ViewModelManager for one view model type and then the
        /// controller for that type. Reading the controller property here is what creates the
        /// controller when injection did not supply one.
        /// </summary>
        public override void Load()
        {
            // MenuManagerViewModel gets its manager here, before the shared instance of it is
            // created at the end of Load.
            Container.RegisterViewModelManager<MenuManagerViewModel>(new ViewModelManager<MenuManagerViewModel>());
            Container.RegisterController<MenuManagerController>(MenuManagerController);
            Container.RegisterViewModelManager<GameHUDViewModel>(new ViewModelManager<GameHUDViewModel>());
            Container.RegisterController<GameHUDController>(GameHUDController);
            Container.RegisterViewModelManager<MenuItemViewModel>(new ViewModelManager<MenuItemViewModel>());
            Container.RegisterController<MenuItemController>(MenuItemController);
            Container.RegisterViewModelManager<SubMenuViewModel>(new ViewModelManager<SubMenuViewModel>());
            Container.RegisterController<SubMenuController>(SubMenuController);
            Container.RegisterViewModelManager<MenuPauseViewModel>(new ViewModelManager<MenuPauseViewModel>());
            Container.RegisterController<MenuPauseController>(MenuPauseController);
            Container.RegisterViewModelManager<MenuSettingsViewModel>(new ViewModelManager<MenuSettingsViewModel>());
            Container.RegisterController<MenuSettingsController>(MenuSettingsController);
            Container.RegisterViewModelManager<MenuSettingsPageViewModel>(new ViewModelManager<MenuSettingsPageViewModel>());
            Container.RegisterController<MenuSettingsPageController>(MenuSettingsPageController);
            Container.RegisterViewModelManager<MenuTransitionViewModel>(new ViewModelManager<MenuTransitionViewModel>());
            Container.RegisterController<MenuTransitionController>(MenuTransitionController);
            Container.RegisterViewModelManager<SettingItemViewModel>(new ViewModelManager<SettingItemViewModel>());
            Container.RegisterController<SettingItemController>(SettingItemController);
            Container.RegisterViewModelManager<ResultScreenViewModel>(new ViewModelManager<ResultScreenViewModel>());
            Container.RegisterController<ResultScreenController>(ResultScreenController);
            Container.RegisterViewModelManager<SharedElementViewModel>(new ViewModelManager<SharedElementViewModel>());
            Container.RegisterController<SharedElementController>(SharedElementController);
            Container.RegisterViewModelManager<MenuPopupViewModel>(new ViewModelManager<MenuPopupViewModel>());
            Container.RegisterController<MenuPopupController>(MenuPopupController);
            Container.RegisterViewModelManager<PopUpEffectViewModel>(new ViewModelManager<PopUpEffectViewModel>());
            Container.RegisterController<PopUpEffectController>(PopUpEffectController);
            Container.RegisterViewModelManager<LoadingScreenViewModel>(new ViewModelManager<LoadingScreenViewModel>());
            Container.RegisterController<LoadingScreenController>(LoadingScreenController);
            Container.RegisterViewModelManager<ReloadButtonViewModel>(new ViewModelManager<ReloadButtonViewModel>());
            Container.RegisterController<ReloadButtonController>(ReloadButtonController);
            // Unless MenuManager was read earlier, this read creates the view model, so creation
            // happens only after every manager and controller above is registered. It is then
            // registered as the instance named "MenuManager", the same name that the property's
            // Inject attribute uses.
            Container.RegisterViewModel<MenuManagerViewModel>(MenuManager, "MenuManager");
        }
    }
}
