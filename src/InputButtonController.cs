/*
 * Manages InputButton view models. Each one the controller initializes is added to the injected
 * view-model manager, and each one being disposed is removed again, so InputButtonViewModels can
 * enumerate the current buttons. InputButtonController only forwards to the base initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.Kernel;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.Attributes;
namespace Draterex
{
    
    public class InputButtonControllerBase : Controller
    {
        
        private IViewModelManager _InputButtonViewModelManager;

        /// <summary>
        /// Filled by the container under the "InputButton" name; the other members here dereference
        /// it, so it has to be injected before initialization or disposal run.
        /// </summary>
        [Inject("InputButton")]
        public IViewModelManager InputButtonViewModelManager
        {
            get
            {
                return _InputButtonViewModelManager;
            }
            set
            {
                _InputButtonViewModelManager = value;
            }
        }
        public IEnumerable<InputButtonViewModel> InputButtonViewModels
        {
            get
            {
                return this.InputButtonViewModelManager.OfType<InputButtonViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeInputButton(((InputButtonViewModel)(viewModel)));
        }
        public virtual InputButtonViewModel CreateInputButton()
        {
            // Each created button gets a new GUID string as its identifier, so separate calls
            // produce distinct identifiers.
            return ((InputButtonViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        public override ViewModel CreateEmpty()
        {
            return new InputButtonViewModel(this.EventAggregator);
        }
        public virtual void InitializeInputButton(InputButtonViewModel viewModel)
        {
            this.InputButtonViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.InputButtonViewModelManager.Remove(viewModel);
        }
    }
    
    public class InputButtonController : InputButtonControllerBase
    {
        
        public override void InitializeInputButton(InputButtonViewModel viewModel)
        {
            base.InitializeInputButton(viewModel);
        }
    }
}
