/*
 * Binds a view to a LoadingScreenViewModel and forwards its Progress value to an overridable
 * handler. InitializeViewModel seeds the model's Progress from the serialized _Progress, and Bind
 * subscribes ProgressChanged to ProgressProperty unless _BindProgress has been cleared. The base
 * ProgressChanged is empty, and LoadingScreenView overrides it with another empty body, so
 * progress changes have no visible effect in that view.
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
    public class @LoadingScreenViewBase : uFrame.MVVM.ViewBase {
        
        /// <summary>
        /// Hidden in the inspector but serialized; it becomes the model's initial Progress.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("View Model Properties")]
        [UnityEngine.SerializeField()]
        public float _Progress;
        
        /// <summary>
        /// Handed to BindProperty as its only-when-changed flag; values saved under the name
        /// _ProgressonlyWhenChanged still load into it through FormerlySerializedAs.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFGroup("Progress")]
        [UnityEngine.SerializeField()]
        [UnityEngine.Serialization.FormerlySerializedAsAttribute("_ProgressonlyWhenChanged")]
        protected bool _ProgressOnlyWhenChanged;
        
        /// <summary>
        /// Defaults to true; when false, Bind adds no Progress binding.
        /// </summary>
        [UnityEngine.HideInInspector()]
        [UFToggleGroup("Progress")]
        public bool _BindProgress = true;
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType {
            get {
                return typeof(LoadingScreenViewModel);
            }
        }
        
        /// <summary>
        /// Casts ViewModelObject: yields null when no model is bound and throws
        /// InvalidCastException for a model of any other type.
        /// </summary>
        public @LoadingScreenViewModel LoadingScreen {
            get {
                return ((LoadingScreenViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
            var casted = ((LoadingScreenViewModel)(model));
            // The assignment overwrites any Progress the model already had with the serialized
            // value.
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
