/*
 * Extends the chase-target view with a girl's view model. It seeds Collected and Index from
 * inspector fields after the base class seeds its own values. It adds two optional bindings on top
 * of the base ones. It also pushes CollectGirl commands with this view's Girl as sender.
 */
namespace Draterex
{
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using UnityEngine.Serialization;
    using uFrame.Kernel;
    using Draterex;

    public class GirlViewBase : ChaseTargetView
    {
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public bool _Collected;
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public int _Index;
        [UFGroup("Collected")]
        [SerializeField]
        [HideInInspector]
        [FormerlySerializedAs("_CollectedonlyWhenChanged")]
        protected bool _CollectedOnlyWhenChanged = false;
        /// <summary>
        /// Both flags default to true; setting one to false skips that subscription in Bind.
        /// </summary>
        [HideInInspector]
        [UFToggleGroup("DisableTarget")]
        public bool _BindDisableTarget = true;
        [HideInInspector]
        [UFToggleGroup("Collected")]
        public bool _BindCollected = true;
        
        public override string DefaultIdentifier
        {
            get
            {
                return base.DefaultIdentifier;
            }
        }
        
        public override System.Type ViewModelType
        {
            get
            {
                return typeof(GirlViewModel);
            }
        }

        /// <summary>
        /// Returns the base view's ViewModelObject cast to GirlViewModel, so it throws if the
        /// attached model is of another type.
        /// </summary>
        public GirlViewModel Girl
        {
            get
            {
                return ((GirlViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            GirlViewModel concreteViewModel = ((GirlViewModel)(model));
            concreteViewModel.Collected = _Collected;
            concreteViewModel.Index = _Index;
        }

        public override void Bind()
        {
            // Bindings from ChaseTargetView are made first, then the girl-specific ones.
            base.Bind();
            #region Binds the DisableTarget
            if ( this._BindDisableTarget)
            {
                this.BindCommandExecuted<DisableTargetCommand>(this.Girl.DisableTarget, this.DisableTargetExecuted);
            }
            #endregion
            #region Binds the Collected
            if ( this._BindCollected)
            {
                this.BindProperty<bool>(this.Girl.CollectedProperty, this.CollectedChanged, this._CollectedOnlyWhenChanged);
            }
            #endregion
        }
        
        public virtual void DisableTargetExecuted(DisableTargetCommand command)
        {
        }
        
        public virtual void CollectedChanged(bool arg1)
        {
        }

        /// <summary>
        /// The caller's Sender is replaced with Girl before the command is pushed.
        /// </summary>
        public virtual void ExecuteCollectGirl(CollectGirlCommand command)
        {
            command.Sender = Girl;
            this.Girl.CollectGirl.OnNext(command);
        }
        
        /// <summary>
        /// Wraps the collecting competitor as the Argument, with no null check.
        /// </summary>
        public virtual void ExecuteCollectGirl(CompetitorViewModel arg)
        {
            this.Girl.CollectGirl.OnNext(new CollectGirlCommand() {
                    Sender = this.Girl,
                    Argument = arg,
            });
        }
    }
}
