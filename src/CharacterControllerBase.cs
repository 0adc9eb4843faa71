/*
 * Base controller for character view models, kept in step with an injected view model manager
 * registered under "Character". Initialize adds each view model it sets up to that manager, and
 * DisposingViewModel removes it after base disposal, so CharacterViewModels reflects what passed
 * through both. CreateCharacter goes through the base Create with a fresh GUID identifier, and
 * CreateEmpty supplies the concrete CharacterViewModel bound to the controller's EventAggregator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.IOC;
using uFrame.MVVM;

namespace Draterex
{
    public class CharacterControllerBase : Controller
    {
        private IViewModelManager _CharacterViewModelManager;
        private PRallyGameCoreViewModel _PRallyGameCore;

        /// <summary>
        /// The character view model collection
        /// </summary>
        [Inject("Character")]
        public IViewModelManager CharacterViewModelManager
        {
            get { return _CharacterViewModelManager; }
            set { _CharacterViewModelManager = value; }
        }

        /// <summary>
        /// The p rally game core view model instance
        /// </summary>
        [Inject("PRallyGameCore")]
        public PRallyGameCoreViewModel PRallyGameCore
        {
            get { return _PRallyGameCore; }
            set { _PRallyGameCore = value; }
        }

        /// <summary>
        /// A typed character view model collection
        /// </summary>
        public IEnumerable<CharacterViewModel> CharacterViewModels
        {
            // OfType filters and casts, so entries in the manager that are not characters are
            // skipped rather than throwing; the query runs again on each read.
            get { return CharacterViewModelManager.OfType<CharacterViewModel>(); }
        }

        public override void Setup()
        {
            base.Setup();
        }


        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            // The cast throws InvalidCastException for a view model of another type;
            // base.Initialize runs first so registration follows base setup.
            InitializeCharacter((CharacterViewModel)viewModel);
            
        }

        public virtual  CharacterViewModel CreateCharacter()
        {
            // Guid.NewGuid gives each created character its own identifier string.
            return (CharacterViewModel)Create(Guid.NewGuid().ToString());
        }

        public override ViewModel CreateEmpty()
        {
            return new CharacterViewModel(EventAggregator);
        }

        public virtual  void InitializeCharacter (CharacterViewModel viewModel)
        {
            // An override that skips calling this leaves the view model out of
            // CharacterViewModelManager.
            CharacterViewModelManager.Add(viewModel);
        }

        public override  void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            // Removal mirrors the Add in InitializeCharacter, so disposed view models do not stay
            // in the manager.
            CharacterViewModelManager.Remove(viewModel);
        }




    }
}
