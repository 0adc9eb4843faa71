/*
 * Unity view that ties a tracking camera component to a TrackingCameraViewModel.
 * InitializeViewModel copies the inspector fields into the view model's tracking target and
 * position offset. Bind then subscribes the overridable change handlers to the matching
 * properties, each gated by a toggle and an only-when-changed flag. The ExecuteCameraTrack
 * overloads push a CameraTrackCommand through the model's CameraTrack signal, with this view's
 * model as sender.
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
    public class TrackingCameraViewBase : GameCameraView
    {
        /// <summary>
        /// Inspector reference to another view; that view's model becomes the initial
        /// TrackingTarget.
        /// </summary>
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public ViewBase _TrackingTarget;
        [SerializeField]
        [UFGroup("View Model Properties")]
        [HideInInspector]
        public Vector3 _PositionOffset;
        /// <summary>
        /// Passed to BindProperty as the only-when-changed flag for the TrackingTarget
        /// subscription.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_TrackingTargetonlyWhenChanged")]
        [UFGroup("TrackingTarget")]
        protected bool _TrackingTargetOnlyWhenChanged;
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_PositionOffsetonlyWhenChanged")]
        [UFGroup("PositionOffset")]
        protected bool _PositionOffsetOnlyWhenChanged;
        /// <summary>
        /// When false, Bind skips the TrackingTarget subscription, so no binding calls
        /// TrackingTargetChanged.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("TrackingTarget")]
        public Boolean _BindTrackingTarget = true;
        [HideInInspector]
        [UFToggleGroup("PositionOffset")]
        public Boolean _BindPositionOffset = true;

        public override string DefaultIdentifier
        {
            get
            {
                return "TrackingCamera";
            }
        }

        public override Type ViewModelType
        {
            get
            {
                return typeof(TrackingCameraViewModel);
            }
        }

        public TrackingCameraViewModel TrackingCamera
        {
            get
            {
                // Cast of the untyped view model, which throws if the bound model is not a
                // TrackingCameraViewModel.
                return (TrackingCameraViewModel)ViewModelObject;
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            var viewModel = (TrackingCameraViewModel)model;
            // An unset reference leaves the target null. The 'as' cast also yields null when the
            // fetched model is not a WorldObjectViewModel.
            viewModel.TrackingTarget = this._TrackingTarget != null ? ViewService.FetchViewModel(this._TrackingTarget) as WorldObjectViewModel : null;
            viewModel.PositionOffset = this._PositionOffset;
        }
        
        public override void Bind()
        {
            base.Bind();
            if (_BindTrackingTarget)
            {
                this.BindProperty(TrackingCamera.TrackingTargetProperty, (arg1) => TrackingTargetChanged(arg1), _TrackingTargetOnlyWhenChanged);
            }
            if (_BindPositionOffset)
            {
                this.BindProperty(TrackingCamera.PositionOffsetProperty, (arg1) => PositionOffsetChanged(arg1), _PositionOffsetOnlyWhenChanged);
            }
        }
        
        /// <summary>
        /// Empty hook for subclasses, invoked through the binding that Bind sets up.
        /// </summary>
        public virtual void TrackingTargetChanged(WorldObjectViewModel arg1)
        {
        }

        public virtual void PositionOffsetChanged(Vector3 arg1)
        {
        }

        public virtual void ExecuteCameraTrack(CameraTrackCommand command)
        {
            // Overwrites any sender already on the command, so subscribers see this camera's view
            // model.
            command.Sender = this.TrackingCamera;
            this.TrackingCamera.CameraTrack.OnNext(command);
        }

        public virtual void ExecuteCameraTrack(WorldObjectViewModel arg)
        {
            this.TrackingCamera.CameraTrack.OnNext(new CameraTrackCommand(){ Argument = arg, Sender = this.TrackingCamera});
        }
    }
}
