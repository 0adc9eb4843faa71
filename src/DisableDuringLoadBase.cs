/*
 * View base bound to a LoadingScreenViewModel that exposes its Progress value to subclasses. When
 * the view model is set up, InitializeViewModel copies the serialized _Progress into it; Bind
 * then, if _BindProgress is set, hooks ProgressChanged to the model's ProgressProperty, honouring
 * _ProgressOnlyWhenChanged. ProgressChanged does nothing here, so a subclass must override it to
 * react.
 */
using UnityEngine;
using System;
using UniRx;
using uFrame;
using UnityEngine.UI;
using uFrame.Graphics;
using uFrame.Attributes;
using Invert.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Serialization;
using uFrame.Systems.Audio.Actions;
using uFrame.Systems.Audio.Views;
using uFrame.Systems.Bluetooth;
using uFrame.Systems.Bluetooth.Collections;
using uFrame.Systems.Bluetooth.Features;
using uFrame.Systems.CloudSaveData;
using uFrame.Systems.CloudSaveData.Actions;
using uFrame.Systems.GameStates;
using uFrame.Systems.GameStates.Action;
using uFrame.Systems.GameStates.Interfaces;
using uFrame.Systems.GameStates.States;
using uFrame.Systems.GameStates.StateType;
using uFrame.Systems.Localization;
using uFrame.Systems.Localization.Actions;
using uFrame.Systems.MenuSystem;
using uFrame.Systems.MenuSystem.Actions;
using uFrame.Systems.MenuSystem.Features;
using uFrame.Systems.MenuSystem.MenuStates;
using uFrame.Systems.MenuSystem.Transitions;
using uFrame.Systems.MenuSystem.Views;
using uFrame.Systems.MGS;
using uFrame.Systems.MGS.Actions;
using uFrame.Systems.MGS.Commands;
using uFrame.Systems.MGS.Enums;
using uFrame.Systems.MGS.Features;
using uFrame.Systems.MGS.Galleries;
using uFrame.Systems.MGS.SystemUI;
using uFrame.Systems.MGS.Windows;
using uFrame.Systems.NativeUI;
using uFrame.Systems.NativeUI.Actions;
using uFrame.Systems.NativeUI.Collections;
using uFrame.Systems.NativeUI.Features;



namespace Draterex {
    public class @DisableDuringLoadBase : uFrame.MVVM.ViewBase {
        
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        [UnityEngine.HideInInspector()]
        public float _Progress;
        
        /// <summary>
        /// Passed as the last argument of BindProperty; FormerlySerializedAs lets Unity load a
        /// value saved under the field name _ProgressonlyWhenChanged.
        /// </summary>
        [UFGroup("Progress")]
        [UnityEngine.HideInInspector()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ProgressonlyWhenChanged")]
        [UnityEngine.SerializeField()]
        protected bool _ProgressOnlyWhenChanged;
        
        /// <summary>
        /// Clearing this skips the Progress binding entirely, so ProgressChanged is never called.
        /// </summary>
        [UFToggleGroup("Progress")]
        [UnityEngine.HideInInspector()]
        public bool _BindProgress = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Tells the framework which view model type this view expects.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(LoadingScreenViewModel);
            }
        }
        
        /// <summary>
        /// Cast of the bound model: null before one is bound, InvalidCastException if the bound
        /// model is of another type.
        /// </summary>
        public @LoadingScreenViewModel LoadingScreen {
            get {
                return ((LoadingScreenViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((LoadingScreenViewModel)(model));
            // The serialized value replaces whatever Progress the model held, so the view's value
            // wins at initialization.
            casted.Progress = this._Progress;
        }
        
        public override void Bind() {
            base.Bind();
			if ( _BindProgress) {
	            ViewBindings.BindProperty(this, this.LoadingScreen.ProgressProperty, this.ProgressChanged, this._ProgressOnlyWhenChanged);
	        }
        }
        
        public virtual void ProgressChanged(float arg1) {
        }
    }
}
