#pragma warning disable 0108
namespace Draterex
{
    using Invert.StateMachine;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using System;
    
    
    /// <summary>
    /// Base view for one settings page; binds the page's Settings collection.
    /// </summary>
    public class MenuSettingsPageViewBase : ViewBase
    {
        /// <summary>
        /// The name of this view models type
        /// </summary>
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// The type of the view model for this view, this type will be instantiated
        /// when the view is enabed
        /// </summary>
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(MenuSettingsPageViewModel);
            }
        }
        
        /// <summary>
        /// The view-model for this view, will be null before the view is Initialized and it is
        /// resolved.
        /// </summary>
        public MenuSettingsPageViewModel MenuSettingsPage
        {
            get
            {
                return ((MenuSettingsPageViewModel)(base.ViewModelObject));
            }
        }
        
        /// <summary>
        /// This method populates the viewmodels properties with the values entered
        /// in the editor (designer)
        /// </summary>
        /// <param name="model">The vie wmodel</param>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            MenuSettingsPageViewModel concreteModel = ((MenuSettingsPageViewModel)(model));
        }
        
        /// <summary>
        /// This method is called when the view is initialized and ready to be bound to.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            if (_BindSettings)
            {
                ViewBindings.BindCollection(this, MenuSettingsPage.@Settings, SettingsOnAdd, SettingsOnRemove);
            }
        }
        
        [UnityEngine.HideInInspector()]
        [uFrame.Attributes.UFToggleGroup("Settings")]
        public bool _BindSettings = true;
        
        /// <summary>
        /// Called when a settings is added
        /// </summary>
        /// <param name="obj"></param>
        public virtual void SettingsOnAdd(SettingItemViewModel arg1)
        {
        }
        
        /// <summary>
        /// Called when a settings is removed
        /// </summary>
        /// <param name="obj"></param>
        public virtual void SettingsOnRemove(SettingItemViewModel arg1)
        {
        }
    }
}
#pragma warning restore 0108
