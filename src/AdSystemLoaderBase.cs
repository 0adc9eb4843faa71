/*
 * Loader that registers a ViewModelManager for AdButtonViewModel and an AdButtonController with
 * the container. The controller comes from injection or, failing that, is created lazily through
 * the container the first time the property is read.
 */
using Invert.IOC;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.Serialization.Surrogates;
using IEvent = Invert.Common.IEvent;
using IEventHandler = Invert.Common.IEventHandler;

namespace Draterex
{
	public class AdSystemLoaderBase : SystemLoader   
	{		private AdButtonController _AdButtonController;

	    public AdSystemLoaderBase () 
		{
		}
		
		
		[Inject]
		/// <summary>
		/// This property references a controller instance stored in the container as AdButtonController
		/// </summary>
		public virtual AdButtonController AdButtonController 
		{
			get 
			{
				// If injection left the field null, the controller is built through the container
				// on first read, so later reads return the same instance.
				if (_AdButtonController == null)
				    	_AdButtonController = Container.CreateInstance( typeof (AdButtonController) ) as AdButtonController;
				return _AdButtonController; 
			}
			set { _AdButtonController = value; }
		}
		
		public override void Load()
		{
		    
		    // The manager is registered before the controller, and reading AdButtonController on
		    // the next line may create the controller.
		    Container.RegisterViewModelManager<AdButtonViewModel>(new ViewModelManager<AdButtonViewModel>());
		    
		    Container.RegisterController<AdButtonController>(AdButtonController);
		    
		}
	}
}
