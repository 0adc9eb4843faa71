using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Invert.IOC;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using IEvent = Invert.Common.IEvent;
using IEventHandler = Invert.Common.IEventHandler;

namespace Draterex
{
	/// <summary>
	/// Carries no argument; the sender view model is the only data the controller receives.
	/// </summary>
	public class RequestAdCommand : ViewModelCommand   {



	    public  RequestAdCommand () 
		{
		}
	}

	public class AdButtonControllerBase : Controller   {

		private IViewModelManager _AdButtonViewModelManager;

	    public AdButtonControllerBase () 
		{
		}
		
		/// <summary>
		/// This property references an instance stored in the container with the arguments (tag = "AdButton")
		/// </summary>
		[Inject(@"AdButton")]
		public IViewModelManager AdButtonViewModelManager {
		    get { return _AdButtonViewModelManager; }
		    set { _AdButtonViewModelManager = value; }
		}
		
		/// <summary>
		/// Gets the AdButton view models from the associated IViewModelManager
		/// </summary>
		public IEnumerable<AdButtonViewModel> AdButtonViewModels
		{
		    // Filters the manager on every enumeration and skips entries that are not
		    // AdButtonViewModel.
		    get { return AdButtonViewModelManager.OfType<AdButtonViewModel>(); }
		}
		
		public override void Setup()
		{
		    base.Setup();
		}
		
		public override void Initialize( ViewModel viewModel )
		{
		    base.Initialize( viewModel );
		    // Only an AdButtonViewModel should reach here; the as-cast turns any other type into
		    // null.
		    InitializeAdButton( viewModel as AdButtonViewModel);
		}
		
		/// <summary>
		/// Creates a new AdButton view model and substitutes it into the container.
		/// </summary>
		public virtual AdButtonViewModel CreateAdButton()
		{
		    // A new GUID string as identifier keeps each created view model distinct.
		    return Create(Guid.NewGuid().ToString()) as AdButtonViewModel;
		}
		
		/// <summary>
		/// Overridden to return a AdButtonViewModel by default
		/// </summary>
		public override ViewModel CreateEmpty()
		{
		    return new AdButtonViewModel(EventAggregator);
		}

		/// <summary>
		/// Binds the commands of the view model
		/// </summary>
		public virtual void InitializeAdButton (AdButtonViewModel viewModel)
		{
			// This Action connects a view's RequestAd signal to this controller; the view model is
			// then listed in AdButtonViewModels.
			viewModel.RequestAd.Action = RequestAdHandler;
			AdButtonViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
		    base.DisposingViewModel(viewModel);
		    // Removes it so AdButtonViewModels no longer lists disposed view models.
		    AdButtonViewModelManager.Remove(viewModel);
		}
		/// <summary>
		/// Invokes the Execute function after the command has gone through the observable pipeline.
		/// </summary>
		public virtual void RequestAd (AdButtonViewModel viewModel)
		{		
		}
		
		/// <summary>
		/// Gets triggered when the RequestAd command is invoked on the source viewmodel
		/// </summary>
		public virtual void RequestAdHandler(RequestAdCommand command)
		{
			// The view sets Sender before OnNext; a sender of another type reaches RequestAd as
			// null.
			RequestAd(command.Sender as AdButtonViewModel);
		}
	}
}
