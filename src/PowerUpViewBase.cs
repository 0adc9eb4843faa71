/*
 * Ties a world-object view to a PowerupViewModel and lets the view fire the model's pick-up
 * command with the model set as the command's sender; PowerUpView is the concrete view.
 */
using UnityEngine;
using System;
using uFrame.MVVM;
using Draterex;

namespace Draterex 
{
    /// <summary>
    /// Base view for a powerup lying in the world.
    /// </summary>
    public class PowerUpViewBase : WorldObjectView
    {
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }
        
        public override Type ViewModelType
        {
            get { return typeof(PowerupViewModel); }
        }

        public PowerupViewModel Powerup
        {
            // Casts the base view model object, so an object of another type makes this throw.
            get { return (PowerupViewModel)ViewModelObject; }
        }

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        public virtual void ExecutePickUpItem()
        {
            Powerup.PickUpItem.OnNext(new PickUpItemCommand() { Sender = Powerup });
        }

        public virtual void ExecutePickUpItem(PickUpItemCommand command)
        {
            // Overwrites any sender already on the command so the pick-up handler receives this
            // view's powerup.
            command.Sender = Powerup;
            Powerup.PickUpItem.OnNext(command);
        }
    }

    public class PowerUpView : PowerUpViewBase
    {
    }
}
