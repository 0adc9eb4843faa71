/*
 * Seeds a powerup's view model with its Type and Range from inspector fields, after PowerUpView's
 * own initialization. Bind adds nothing of its own, so only the base bindings are made.
 */
namespace Draterex
{
    using System.Reactive.Subjects;
    using System.Reactive.Linq;
    using System;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;
    using uFrame.Kernel;
    using Draterex;

    public class PRallyPowerupViewBase : PowerUpView
    {
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public PowerupType _Type;
        /// <summary>
        /// Copied to the view model unchanged, with no range check or clamping in this class.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        [UFGroup("View Model Properties")]
        public float _Range;
        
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
                return typeof(PRallyPowerupViewModel);
            }
        }

        public PRallyPowerupViewModel PRallyPowerup
        {
            get
            {
                return ((PRallyPowerupViewModel)(this.ViewModelObject));
            }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
            PRallyPowerupViewModel concreteViewModel = ((PRallyPowerupViewModel)(model));
            concreteViewModel.Type = _Type;
            concreteViewModel.Range = _Range;
        }

        /// <summary>
        /// Only the base bindings are made here. A subclass can add its own after calling this.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
        }
    }
}
