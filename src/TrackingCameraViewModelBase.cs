/*
 * Holds the tracking camera's state: a reactive target property, a position offset property and a
 * CameraTrack command signal. Bind creates all three, so the typed accessors and
 * ExecuteCameraTrack depend on it having run first. Read and Write always persist the offset but
 * persist the target only under deep serialization. FillCommands and FillProperties list the
 * signal and both properties for the framework.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{ 
    public class TrackingCameraViewModelBase : GameCameraViewModel
    {
        private P<WorldObjectViewModel> _TrackingTargetProperty;
        private P<Vector3> _PositionOffsetProperty;
        private Signal<CameraTrackCommand> _CameraTrack;
        
        public TrackingCameraViewModelBase(IEventAggregator aggregator)
            : base(aggregator)
        {

        }

        public virtual P<WorldObjectViewModel> TrackingTargetProperty 
        { 
            get
            {
                return _TrackingTargetProperty;
            }
            set
            {
                _TrackingTargetProperty = value;
            }
        }
        
        public virtual P<Vector3> PositionOffsetProperty 
        { 
            get
            {
                return _PositionOffsetProperty;
            }
            set
            {
                _PositionOffsetProperty = value;
            }
        }
        
        public virtual WorldObjectViewModel TrackingTarget 
        { 
            get
            {
            // Reads through the property object, so this throws a null reference until Bind has
            // created it.
            return TrackingTargetProperty.Value;
            }
            set
            {
                TrackingTargetProperty.Value = value;
            }
        }
        
        public virtual Vector3 PositionOffset 
        { 
            get
            {
            return PositionOffsetProperty.Value;
            }
            set
            {
                PositionOffsetProperty.Value = value;
            }
        }
        
        public virtual Signal<CameraTrackCommand> CameraTrack 
        { 
            get
            {
                return _CameraTrack;
            }
            set
            {
                _CameraTrack = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // The properties are named with the same strings that Read and Write use as
            // serialization keys.
            CameraTrack = new Signal<CameraTrackCommand>(this);
            _TrackingTargetProperty = new P<WorldObjectViewModel>(this, "TrackingTarget");
            _PositionOffsetProperty = new P<Vector3>(this, "PositionOffset");
        }

        public virtual void ExecuteCameraTrack(WorldObjectViewModel argument)
        {
            // Sender is left unset here, unlike in the view's ExecuteCameraTrack overloads, which
            // fill it in.
            CameraTrack.OnNext(new CameraTrackCommand(){ Argument = argument});
        }
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The target is another view model, so it is read only for deep serialization;
            // otherwise the current value is kept.
            if (stream.DeepSerialize)
            {
                TrackingTarget = stream.DeserializeObject<WorldObjectViewModel>("TrackingTarget");
            }
            // The offset is a plain value and is read on every call.
            PositionOffset = stream.DeserializeVector3("PositionOffset");
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Mirrors Read, so the keys and the deep-serialize condition must stay in step on both
            // sides.
            if (stream.DeepSerialize) {
                stream.SerializeObject("TrackingTarget", TrackingTarget);
            }
            stream.SerializeVector3("PositionOffset", PositionOffset);
        }
        
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType records that this signal's commands carry a WorldObjectViewModel
            // argument.
            list.Add(new ViewModelCommandInfo("CameraTrack", CameraTrack){ParameterType = typeof(WorldObjectViewModel)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // The first flag is true only for the target, the one property here that holds a view
            // model.
            list.Add(new ViewModelPropertyInfo(_TrackingTargetProperty, true, false, false, false));
            list.Add(new ViewModelPropertyInfo(_PositionOffsetProperty, false, false, false, false));
        }
    }
}
