/*
 * Copies vehicle mass settings from the kernel's ValueLoaderService into this car's Rigidbody and
 * each wheel collider whenever SetCarValues is called.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;

    public class CarValuesLoader : CarValuesLoaderBase
    {

        public WheelCollider[] wheels;
        public Rigidbody rigidbody;
        public string CarValues = "PlayerCar";

        public void SetCarValues()
        {
            if (this.rigidbody == null)
                return;
            // The key joins a fixed prefix with CarValues, so the default setting looks up
            // "Vehicles:PlayerCar".
            var values = uFrameKernel.Container.Resolve<ValueLoaderService>().GetObject("Vehicles:" + CarValues);
            rigidbody.mass = values["mass"].AsFloat;
            foreach (var wheel in wheels)
                wheel.mass = values["wheel_mass"].AsFloat;
        }
    }
}
