/*
 * Creates and tracks ResultScreen view models on top of SubMenuController. CreateResultScreen
 * makes one under a new GUID identifier, Initialize adds it to the injected "ResultScreen" manager
 * after the base initialization, and DisposingViewModel removes it after the base disposal. This
 * class binds no commands of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class ResultScreenControllerBase : Draterex.SubMenuController
    {
        public System.Collections.Generic.IEnumerable<ResultScreenViewModel> ResultScreenViewModels
        {
            // Evaluated lazily, so it lists the screens the manager holds when iteration happens;
            // it throws if the manager is missing.
            get { return ResultScreenViewModelManager.OfType<ResultScreenViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _ResultScreenViewModelManager;
        
        [uFrame.IOC.Inject("ResultScreen")]
        public uFrame.MVVM.IViewModelManager ResultScreenViewModelManager
        {
            get { return _ResultScreenViewModelManager; }
            set { _ResultScreenViewModelManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual ResultScreenViewModel CreateResultScreen()
        {
            // A new GUID string per call keeps identifiers distinct; the cast throws if Create
            // returns another type.
            return (ResultScreenViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new ResultScreenViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws for any view model that is not a ResultScreenViewModel, after
            // base.Initialize has already run.
            InitializeResultScreen((ResultScreenViewModel)viewModel);
        }

        public virtual void InitializeResultScreen(ResultScreenViewModel viewModel)
        {
            // Dereferences the manager, so the "ResultScreen" injection must have happened before
            // any result screen is initialized.
            ResultScreenViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Runs after the base disposal, so the screen stays listed until
            // base.DisposingViewModel returns.
            ResultScreenViewModelManager.Remove(viewModel);
        }



    }


}
