/*
 * Links a chaseable object's Unity view to its ChaseTargetViewModel. InitializeViewModel copies
 * the inspector values for invulnerability, owner and targeting into the model after the
 * WorldObject layer has run. Bind wires the Invulnerable and Targeted handlers when their flags
 * are set. The Execute methods send DisableTarget and SetAsTarget commands with this view's model
 * as Sender.
 */
using UnityEngine;
using UnityEngine.Serialization;
using System;
using Invert.StateMachine;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using Draterex;
using Invert.Common;
using uFrame.MVVM;


namespace Draterex 
{
    public class ChaseTargetViewBase : WorldObjectView
    {
        [UFGroup("View Model Properties")][SerializeField][HideInInspector] public bool _Invulnerable;
        [HideInInspector][UFGroup("View Model Properties")][SerializeField] public string _Owner;
        [UFGroup("View Model Properties")][SerializeField][HideInInspector] public bool _Targeted;
        [SerializeField][UFGroup("View Model Properties")][HideInInspector] public float _InvulnerableTime;
        /// <summary>
        /// Handed to BindProperty for each binding. FormerlySerializedAs lets data saved under the
        /// listed name still load into these fields.
        /// </summary>
        [SerializeField][HideInInspector][UFGroup("Invulnerable")][FormerlySerializedAs("_InvulnerableonlyWhenChanged")] protected bool _InvulnerableOnlyWhenChanged;
        [UFGroup("Targeted")][SerializeField][HideInInspector][FormerlySerializedAs("_TargetedonlyWhenChanged")] protected bool _TargetedOnlyWhenChanged;

        [HideInInspector][UFToggleGroup("Invulnerable")] public bool _BindInvulnerable = true;
        [HideInInspector][UFToggleGroup("Targeted")] public bool _BindTargeted = true;
        

        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType
        {
            get { return typeof(ChaseTargetViewModel); }
        }

        /// <summary>
        /// Recast on every access. It is null before a model is bound and throws
        /// InvalidCastException if the bound model is of another type.
        /// </summary>
        public ChaseTargetViewModel ChaseTarget
        {
            get { return (ChaseTargetViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            // Base runs first so the WorldObject fields are applied before these.
            base.InitializeViewModel(model);
            var concreteModel = (ChaseTargetViewModel)model;
            concreteModel.Invulnerable = this._Invulnerable;
            concreteModel.Owner = this._Owner;
            concreteModel.Targeted = this._Targeted;
            concreteModel.InvulnerableTime = this._InvulnerableTime;
        }

        public override void Bind()
        {
            base.Bind();

            if (_BindInvulnerable)
            {
                this.BindProperty(ChaseTarget.InvulnerableProperty, InvulnerableChanged, this._InvulnerableOnlyWhenChanged);
            }


            if (_BindTargeted)
            {
                this.BindProperty(ChaseTarget.TargetedProperty, TargetedChanged, this._TargetedOnlyWhenChanged);
            }
        }

        public virtual void InvulnerableChanged(bool arg1)
        {
        }

        public virtual void TargetedChanged(bool arg1)
        {
        }

        public virtual void ExecuteDisableTarget()
        {
            ChaseTarget.DisableTarget.OnNext(new DisableTargetCommand() { Sender = ChaseTarget });
        }

        /// <summary>
        /// Sender is overwritten with ChaseTarget, whatever the caller set.
        /// </summary>
        public virtual void ExecuteDisableTarget(DisableTargetCommand command)
        {
            command.Sender = ChaseTarget;
            ChaseTarget.DisableTarget.OnNext(command);
        }

        public virtual void ExecuteSetAsTarget(SetAsTargetCommand command)
        {
            command.Sender = ChaseTarget;
            ChaseTarget.SetAsTarget.OnNext(command);
        }

        /// <summary>
        /// Wraps the bool as the command's Argument. For example, ExecuteSetAsTarget(true) sends a
        /// SetAsTargetCommand with Argument true and Sender ChaseTarget.
        /// </summary>
        public virtual void ExecuteSetAsTarget(bool arg)
        {
            ChaseTarget.SetAsTarget.OnNext(new SetAsTargetCommand() { Sender = ChaseTarget, Argument = arg });
        }
    }
}
