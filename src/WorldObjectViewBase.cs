/*
 * Connects a scene object to a WorldObjectViewModel. The hidden serialized fields seed the model's
 * position, rotation, velocity and active flag. The ExecuteDeactivate overloads push values into
 * the model's Deactivate command stream, and DeactivateExecuted observes that stream when it is
 * bound. WorldObject casts ViewModelObject on every read, so Bind and both executors need a
 * WorldObjectViewModel already assigned.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using Draterex;
using uFrame.MVVM;


namespace Draterex 
{
    /// <summary>
    /// Base view for a world object. It copies the inspector values into a WorldObjectViewModel and
    /// binds Deactivate when its toggle is on.
    /// </summary>
    public class WorldObjectViewBase : ViewBase
    {
        [UFGroup("View Model Properties")][SerializeField][HideInInspector] public Vector3 _Position;
        [UFGroup("View Model Properties")][SerializeField][HideInInspector] public Vector3 _Rotation;
        [UFGroup("View Model Properties")][SerializeField][HideInInspector] public Vector3 _Velocity;
        [UFGroup("View Model Properties")][SerializeField][HideInInspector] public bool _Active;

        /// <summary>
        /// True by default, so Bind subscribes DeactivateExecuted unless this is cleared before
        /// Bind runs.
        /// </summary>
        [HideInInspector][UFToggleGroup("Deactivate")] public bool _BindDeactivate = true;

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType
        {
            get { return typeof(WorldObjectViewModel); }
        }

        public WorldObjectViewModel WorldObject
        {
            get { return (WorldObjectViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            // Throws InvalidCastException for any model that is not a WorldObjectViewModel, the
            // type ViewModelType names.
            var concreteModel = (WorldObjectViewModel)model;
            concreteModel.Position = this._Position;
            concreteModel.Rotation = this._Rotation;
            concreteModel.Velocity = this._Velocity;
            concreteModel.Active = this._Active;
        }

        public override void Bind()
        {
            base.Bind();

            if (_BindDeactivate)
            {
                this.BindCommandExecuted(WorldObject.Deactivate, DeactivateExecuted);
            }
        }

        /// <summary>
        /// Empty here; a subclass overrides it to react to each Deactivate value pushed while
        /// bound.
        /// </summary>
        public virtual void DeactivateExecuted(DeactivateCommand command)
        {
        }

        public virtual void ExecuteDeactivate()
        {
            WorldObject.Deactivate.OnNext(new DeactivateCommand() { Sender = WorldObject });
        }

        public virtual void ExecuteDeactivate(DeactivateCommand command)
        {
            // Overwrites any Sender the caller set, so the command always names this view's model.
            command.Sender = WorldObject;
            WorldObject.Deactivate.OnNext(command);
        }
    }
}
