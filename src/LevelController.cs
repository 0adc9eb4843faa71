// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
using UniRx;
using uFrame.MVVM;
using UnityEngine;
using uFrame.IOC;

namespace Draterex
{
    /// <summary>
    /// Hand-written level controller. Opening a level goes through LevelSelectService, and
    /// selecting keeps the empty base behavior.
    /// </summary>
    public class LevelController : LevelControllerBase
    {
        /// <summary>
        /// Injected by the container. OpenLevel needs it set.
        /// </summary>
        [Inject]
        public LevelSelectService LevelSelectService;

        public override void InitializeLevel(LevelViewModel viewModel)
        {
             base.InitializeLevel(viewModel);
        }

        /// <summary>
        /// Executed when the Select Level command is invoked.
        /// Inheritors Should Override this method instead of SelectLevelHandler
        /// </summary>
        /// <param name="viewModel">The view model for the control.</param>
        public override void SelectLevel(LevelViewModel viewModel)
        {
            base.SelectLevel(viewModel);
        }

        /// <summary>
        /// Executed when the Open Level command is invoked.
        /// Inheritors Should Override this method instead of OpenLevelHandler
        /// </summary>
        /// <param name="viewModel">The view model for the control.</param>
        public override void OpenLevel(LevelViewModel viewModel)
        {
            base.OpenLevel(viewModel);
            // The service makes this level current and publishes the scene transition. Base runs
            // first, so any base work happens before the scene change.
            LevelSelectService.OpenLevel(viewModel);
        }
    }
}
