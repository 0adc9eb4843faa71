/*
 * Scene view base for a game camera. It declares GameCameraViewModel as its view-model type,
 * exposes the bound model as GameCamera, and lets scene code send LookAt and MoveCamera commands
 * to it. Each command has two Execute forms: one takes a prepared command, the other wraps a bare
 * Vector3.
 */
using System;
using UnityEngine;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.IOC;
using Invert.Data;
using uFrame.MVVM.Bindings;
using UnityEngine.Serialization;
#pragma warning disable 414

namespace Draterex
{ 
    /// <summary>
    /// Scene view linking a camera object to a GameCameraViewModel.
    /// </summary>
    public class GameCameraViewBase : ViewBase
    {
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(GameCameraViewModel);
            }
        }

        public GameCameraViewModel GameCamera
        {
            get
            {
                // The cast assumes the bound view model is a GameCameraViewModel, the type
                // ViewModelType reports.
                return (GameCameraViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }
        
        public override void Bind()
        {
            base.Bind();
        }

        public virtual void ExecuteLookAt(LookAtCommand command)
        {
            // Sender is overwritten with this camera's view model, so a command built elsewhere is
            // reported as coming from it.
            command.Sender = this.GameCamera;
            this.GameCamera.LookAt.OnNext(command);
        }

        public virtual void ExecuteLookAt(Vector3 arg)
        {
            this.GameCamera.LookAt.OnNext(new LookAtCommand(){ Argument = arg, Sender = this.GameCamera});
        }

        public virtual void ExecuteMoveCamera(MoveCameraCommand command)
        {
            command.Sender = this.GameCamera;
            this.GameCamera.MoveCamera.OnNext(command);
        }

        public virtual void ExecuteMoveCamera(Vector3 arg)
        {
            // Unlike the view model's own ExecuteMoveCamera, this form fills in Sender as well as
            // Argument.
            this.GameCamera.MoveCamera.OnNext(new MoveCameraCommand(){ Argument = arg, Sender = this.GameCamera});
        }
    }
}
