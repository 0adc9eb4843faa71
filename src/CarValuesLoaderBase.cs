/*
 * Lets scene code send commands to the CarViewModel bound to its view. Each helper with no command
 * parameter builds a new command, sets Sender to the car and pushes it into the car's matching
 * command stream with OnNext. The overloads that take a command reuse the caller's object and
 * overwrite its Sender first. Car is read from the view again on every access, so commands always
 * reach the view model the view holds at that moment.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.Attributes;
    using uFrame.Kernel;
    using uFrame.IOC;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class CarValuesLoaderBase : ViewComponent
    {
        /// <summary>
        /// This is an explicit cast. It throws InvalidCastException when the view holds another
        /// view model type. With no model bound it gives null, and every Execute helper then fails
        /// with NullReferenceException when it reaches the command stream.
        /// </summary>
        public virtual CarViewModel Car
        {
             get { return (CarViewModel)base.View.ViewModelObject; }
        }

        public virtual void ExecuteDestroy()
        {
            var data = new DestroyCommand();
            data.Sender = this.Car;
            this.Car.Destroy.OnNext(data);
        }

        public virtual void ExecuteDespawn()
        {
            var data = new DespawnCommand();
            data.Sender = this.Car;
            this.Car.Despawn.OnNext(data);
        }

        public virtual void ExecuteDrive()
        {
            var data = new DriveCommand();
            data.Sender = this.Car;
            this.Car.Drive.OnNext(data);
        }

        public virtual void ExecuteStop()
        {
            var data = new StopCommand();
            data.Sender = this.Car;
            this.Car.Stop.OnNext(data);
        }

        public virtual void ExecuteReset()
        {
            var data = new ResetCommand();
            data.Sender = this.Car;
            this.Car.Reset.OnNext(data);
        }

        public virtual void ExecuteHitByCollision()
        {
            var data = new HitByCollisionCommand();
            data.Sender = this.Car;
            this.Car.HitByCollision.OnNext(data);
        }

        public virtual void ExecuteReloadValues()
        {
            var data = new ReloadValuesCommand();
            data.Sender = this.Car;
            this.Car.ReloadValues.OnNext(data);
        }

        /// <summary>
        /// DisableTarget, Deactivate and SetAsTarget exist here only in this self-building form;
        /// this class has no overload that takes a ready command for them.
        /// </summary>
        public virtual void ExecuteDisableTarget()
        {
            var data = new DisableTargetCommand();
            data.Sender = this.Car;
            this.Car.DisableTarget.OnNext(data);
        }

        public virtual void ExecuteDeactivate()
        {
            var data = new DeactivateCommand();
            data.Sender = this.Car;
            this.Car.Deactivate.OnNext(data);
        }

        /// <summary>
        /// Only SetAsTarget carries data: the bool goes into Argument, while the other
        /// self-building helpers set only Sender.
        /// </summary>
        public virtual void ExecuteSetAsTarget(bool arg)
        {
            var data = new SetAsTargetCommand();
            data.Sender = this.Car;
            data.Argument = arg;
            this.Car.SetAsTarget.OnNext(data);
        }

        /// <summary>
        /// The passed command is changed in place, not copied. Its Sender is replaced by this car
        /// even if the caller set another, and a null command throws before anything is sent.
        /// </summary>
        public virtual void ExecuteDestroy(DestroyCommand command)
        {
            command.Sender = this.Car;
            this.Car.Destroy.OnNext(command);
        }

        public virtual void ExecuteDespawn(DespawnCommand command)
        {
            command.Sender = this.Car;
            this.Car.Despawn.OnNext(command);
        }

        public virtual void ExecuteDrive(DriveCommand command)
        {
            command.Sender = this.Car;
            this.Car.Drive.OnNext(command);
        }

        public virtual void ExecuteStop(StopCommand command)
        {
            command.Sender = this.Car;
            this.Car.Stop.OnNext(command);
        }

        public virtual void ExecuteReset(ResetCommand command)
        {
            command.Sender = this.Car;
            this.Car.Reset.OnNext(command);
        }

        public virtual void ExecuteHitByCollision(HitByCollisionCommand command)
        {
            command.Sender = this.Car;
            this.Car.HitByCollision.OnNext(command);
        }

        public virtual void ExecuteReloadValues(ReloadValuesCommand command)
        {
            command.Sender = this.Car;
            this.Car.ReloadValues.OnNext(command);
        }

        /// <summary>
        /// CarCollision and SpeedBoost have only this command-taking form here, so callers must
        /// build and fill the command themselves.
        /// </summary>
        public virtual void ExecuteCarCollision(CarCollisionCommand command)
        {
            command.Sender = this.Car;
            this.Car.CarCollision.OnNext(command);
        }

        public virtual void ExecuteSpeedBoost(SpeedBoostCommand command)
        {
            command.Sender = this.Car;
            this.Car.SpeedBoost.OnNext(command);
        }

    }
}
