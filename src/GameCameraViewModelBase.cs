/*
 * Camera view-model base with two Vector3 command signals, LookAt and MoveCamera, which Bind
 * creates and the Execute methods fire. It adds no properties, so Read, Write and FillProperties
 * only defer to the base. FillCommands publishes the two signals by name with a Vector3 parameter
 * type.
 */
using System.Collections.Generic;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;

namespace Draterex
{ 
    /// <summary>
    /// Holds the look-at and move command signals of a game camera.
    /// </summary>
    public class GameCameraViewModelBase : ViewModel
    {
        private Signal<LookAtCommand> _LookAt;
        private Signal<MoveCameraCommand> _MoveCamera;
        
        public GameCameraViewModelBase(IEventAggregator aggregator)
            : base(aggregator)
        {

        }

        public virtual Signal<LookAtCommand> LookAt 
        { 
            get
            {
                return _LookAt;
            }
            set
            {
                _LookAt = value;
            }
        }
        
        public virtual Signal<MoveCameraCommand> MoveCamera 
        { 
            get
            {
                return _MoveCamera;
            }
            set
            {
                _MoveCamera = value;
            }
        }

        /// <summary>
        /// The signals are null before Bind. A second Bind creates new signals, and earlier
        /// subscribers stay attached to the old ones.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            LookAt = new Signal<LookAtCommand>(this);
            MoveCamera = new Signal<MoveCameraCommand>(this);
        }

        public virtual void ExecuteLookAt(Vector3 argument)
        {
            // Commands sent from here carry only Argument and leave Sender unset, whereas the
            // view's Execute methods fill it in.
            LookAt.OnNext(new LookAtCommand(){ Argument = argument});
        }

        public virtual void ExecuteMoveCamera(Vector3 argument)
        {
            MoveCamera.OnNext(new MoveCameraCommand(){ Argument = argument});
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        
        /// <summary>
        /// The names listed here match the signal properties they point to.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("LookAt", LookAt){ParameterType = typeof(Vector3)});
            list.Add(new ViewModelCommandInfo("MoveCamera", MoveCamera){ParameterType = typeof(Vector3)});
        }
        
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
    }
}
