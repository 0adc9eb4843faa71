/*
 * Car controller that adds game behaviour on top of CarControllerBase: Drive zeroes the view
 * model's Turn before calling the empty base hook, while initialization and speed boost only
 * forward to the base.
 */
namespace Draterex
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.Actions;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;

    public class CarController : CarControllerBase {
        /// <summary>
        /// The uFrame container fills this through the Inject attribute.
        /// </summary>
        [Inject]
        public ValueLoaderService ValueLoaderService;

        public override void InitializeCar(CarViewModel viewModel)
        {
            base.InitializeCar(viewModel);
        }

        public override void Drive(CarViewModel viewModel)
        {
            viewModel.Turn = 0f;
            base.Drive(viewModel);
           
        }

        public override void SpeedBoost(CarViewModel viewModel, SpeedBoostCommand arg)
        {
            base.SpeedBoost(viewModel, arg);
        }
    }
}
