/*
 * Controller for level select manager view models; its initialization defers to the base, which
 * adds each one to its manager.
 */
using UniRx;
using uFrame.MVVM;
using UnityEngine;
using uFrame.IOC;

namespace Draterex
{
    public class LevelSelectManagerController : LevelSelectManagerControllerBase
    {

        public override void InitializeLevelSelectManager(LevelSelectManagerViewModel viewModel)
        {
            base.InitializeLevelSelectManager(viewModel);
        }

    }
}
