/*
 * Turns an input view model's activate and deactivate signals into changes to its Active flag.
 * InitializeInput points both signals at the handler methods and registers the view model with the
 * injected manager. Each handler recovers the view model from the command's Sender and calls
 * ActivateInput or DeactivateInput, which InputController overrides to set Active true or false.
 * DisposingViewModel removes the model from the manager again.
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
    
    /// <summary>
    /// Carries no data of its own; the handler finds the target view model through the command's
    /// Sender.
    /// </summary>
    public class ActivateInputCommand : ViewModelCommand
    {
    }
    public class DeactivateInputCommand : ViewModelCommand
    {
    }
    public class InputControllerBase : Controller
    {
        
        private IViewModelManager _InputViewModelManager;

        [Inject("Input")]
        public IViewModelManager InputViewModelManager
        {
            get
            {
                return _InputViewModelManager;
            }
            set
            {
                _InputViewModelManager = value;
            }
        }
        public IEnumerable<InputViewModel> InputViewModels
        {
            get
            {
                return this.InputViewModelManager.OfType<InputViewModel>();
            }
        }
        public override void Setup()
        {
            base.Setup();
        }
        public override void Initialize(ViewModel viewModel)
        {
            base.Initialize(viewModel);
            this.InitializeInput(((InputViewModel)(viewModel)));
        }
        public virtual InputViewModel CreateInput()
        {
            return ((InputViewModel)(this.Create(Guid.NewGuid().ToString())));
        }
        public override ViewModel CreateEmpty()
        {
            return new InputViewModel(this.EventAggregator);
        }
        public virtual void InitializeInput(InputViewModel viewModel)
        {
            // Assigning Action makes each signal call its handler for every command emitted on it.
            viewModel.ActivateInput.Action = ActivateInputHandler;
            viewModel.DeactivateInput.Action = DeactivateInputHandler;
            this.InputViewModelManager.Add(viewModel);
        }
        public override void DisposingViewModel(ViewModel viewModel)
        {
            base.DisposingViewModel(viewModel);
            this.InputViewModelManager.Remove(viewModel);
        }
        public virtual void ActivateInput(InputViewModel viewModel)
        {
        }
        public virtual void DeactivateInput(InputViewModel viewModel)
        {
        }
        public virtual void ActivateInputHandler(ActivateInputCommand command)
        {
            // The as cast yields null if Sender is not an InputViewModel, and that null is passed
            // on to ActivateInput.
            this.ActivateInput(command.Sender as InputViewModel);
        }
        public virtual void DeactivateInputHandler(DeactivateInputCommand command)
        {
            this.DeactivateInput(command.Sender as InputViewModel);
        }
    }
    
    public class InputController : InputControllerBase
    {
        
        public override void InitializeInput(InputViewModel viewModel)
        {
            base.InitializeInput(viewModel);
        }
        public override void ActivateInput(InputViewModel viewModel)
        {
            base.ActivateInput(viewModel);
            // InputService compares Value against Active every frame to decide whether to fire
            // activate or deactivate, so this flag decides which command comes next.
            viewModel.Active = true;
        }
        public override void DeactivateInput(InputViewModel viewModel)
        {
            base.DeactivateInput(viewModel);
            viewModel.Active = false;
        }
    }
}
