/*
 * View base bound to a ReloadButtonViewModel with no bound properties; its only behaviour is
 * publishing a SendReloadCommand on the model's SendReload stream. Both ExecuteSendReload
 * overloads set the command's Sender to the bound model before calling OnNext, so subscribers can
 * tell which button sent it.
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
    public class @ReloadButtonViewBase : uFrame.MVVM.ViewBase {
        
        public override string DefaultIdentifier {
            get {
                return base.DefaultIdentifier;
            }
        }
        
        /// <summary>
        /// Reports ReloadButtonViewModel as the model type this view works with.
        /// </summary>
        public override System.Type ViewModelType {
            get {
                return typeof(ReloadButtonViewModel);
            }
        }
        
        /// <summary>
        /// Cast of ViewModelObject: null while unbound, InvalidCastException if another model type
        /// is bound, so both Execute methods need a bound ReloadButtonViewModel.
        /// </summary>
        public @ReloadButtonViewModel ReloadButton {
            get {
                return ((ReloadButtonViewModel)(this.ViewModelObject));
            }
        }
        
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
            base.InitializeViewModel(model);
        }
        
        public override void Bind() {
            base.Bind();
        }
        
        /// <summary>
        /// Builds a fresh command per call, so each click produces a separate instance.
        /// </summary>
        public virtual void ExecuteSendReload() {
            var command = new Draterex.@SendReloadCommand();
            command.Sender = ReloadButton;
            ReloadButton.SendReload.OnNext(command);
        }
        
        /// <summary>
        /// Overwrites any Sender the caller set; other fields of the given command pass through
        /// unchanged.
        /// </summary>
        public virtual void ExecuteSendReload(Draterex.@SendReloadCommand command) {
            command.Sender = ReloadButton;
            ReloadButton.SendReload.OnNext(command);
        }
    }
}
