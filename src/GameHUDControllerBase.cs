/*
 * Creates and tracks GameHUD view models. CreateGameHUD makes one under a new GUID identifier,
 * Initialize adds it to the injected "GameHUD" manager after the SubMenuController initialization,
 * and DisposingViewModel removes it after the base disposal, so GameHUDViewModels lists only
 * instances between those two calls. The manager must be injected before any of these run, because
 * each one dereferences it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Draterex
{
    public class GameHUDControllerBase : Draterex.SubMenuController
    {
        public System.Collections.Generic.IEnumerable<GameHUDViewModel> GameHUDViewModels
        {
            // OfType filters lazily, so each enumeration reflects the manager's current contents
            // and skips entries of other types; it throws if the manager was never injected.
            get { return GameHUDViewModelManager.OfType<GameHUDViewModel>(); }
            
        }
        private uFrame.MVVM.IViewModelManager _GameHUDViewModelManager;
        
        [uFrame.IOC.Inject("GameHUD")]
        public uFrame.MVVM.IViewModelManager GameHUDViewModelManager
        {
            get { return _GameHUDViewModelManager; }
            set { _GameHUDViewModelManager = value; }
        }

        public override void Setup()
        {
            base.Setup();
        }

        public virtual GameHUDViewModel CreateGameHUD()
        {
            // A fresh GUID string per call gives each new view model its own identifier; the cast
            // throws InvalidCastException if Create returns another type.
            return (GameHUDViewModel)Create(Guid.NewGuid().ToString());
        }

        public override uFrame.MVVM.ViewModel CreateEmpty()
        {
            return new GameHUDViewModel(EventAggregator);
        }

        public override void Initialize(uFrame.MVVM.ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast runs only after base.Initialize has finished, so a view model of the wrong
            // type has already gone through the base setup when this throws.
            InitializeGameHUD((GameHUDViewModel)viewModel);
        }

        public virtual void InitializeGameHUD(GameHUDViewModel viewModel)
        {
            GameHUDViewModelManager.Add(viewModel);
        }

        public override void DisposingViewModel(uFrame.MVVM.ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            GameHUDViewModelManager.Remove(viewModel);
        }



    }


}
