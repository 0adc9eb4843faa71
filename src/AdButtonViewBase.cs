/*
 * Unity view that binds to an AdButtonViewModel. When the view model is initialized, the inspector
 * value _AdAvailable is copied into it. Bind then routes AdAvailable changes to
 * AdAvailableChanged, unless _BindAdAvailable is false. The ExecuteRequestAd overloads push a
 * RequestAdCommand onto the view model's RequestAd signal, with the bound view model as Sender, so
 * the controller's handler can cast it back.
 */
using System;
using System.Linq;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine.Serialization;

namespace Draterex
{
	public  class AdButtonViewBase : ViewBase   
	{
	    [UnityEngine.SerializeField]
		[UnityEngine.HideInInspector]
		[UFGroup("View Model Properties")]
		public bool _AdAvailable = false;
		 /// <summary>
		 /// Passed as the third argument of BindProperty in Bind, so it sets whether
		 /// AdAvailableChanged also fires for the current value or only on later changes.
		 /// </summary>
		 [HideInInspector]
		 [FormerlySerializedAs("_AdAvailableonlyWhenChanged")]
		 [UFGroup("AdAvailable")]
		 [UnityEngine.SerializeField]
		 protected bool _AdAvailableOnlyWhenChanged = false;
		 /// <summary>
		 /// When false, Bind creates no AdAvailable binding, so nothing calls AdAvailableChanged
		 /// through it.
		 /// </summary>
		 [HideInInspector]
		 [UFToggleGroup("AdAvailable")]
		 public bool _BindAdAvailable = true;

	    public AdButtonViewBase () 
		{
		}
		
	    public override string DefaultIdentifier 
	    {
	        get
	        {
	            return base.DefaultIdentifier;
	        }  
	    }
	    
	    public override Type ViewModelType 
	    {
	        get
	        {
	            return typeof(AdButtonViewModel);
	        }
	    }
		
		public AdButtonViewModel AdButton
		{
		    get
		    {
		        return ViewModelObject as AdButtonViewModel;
		    }
		}

		/// <summary>
		/// Pass the serialized parameters from the unity inspector to the generated viewmodel
		/// </summary>
		protected override void InitializeViewModel(ViewModel model)
		{
			base.InitializeViewModel(model);
		    // The model must be an AdButtonViewModel, because the cast gives null otherwise and
		    // the next line would then throw a NullReferenceException.
		    var viewModel = model as AdButtonViewModel;
		    viewModel.AdAvailable = _AdAvailable; 

		}
		public override void Bind()
		{
			base.Bind();
	        if (_BindAdAvailable)
	            this.BindProperty(AdButton.AdAvailableProperty, AdAvailableChanged,_AdAvailableOnlyWhenChanged);
		}

		/// <summary>
        /// Invokes AdAvailableChanged method when the value of AdAvailable changes.
        /// </summary>
		public virtual void AdAvailableChanged (bool arg1)
		{
		}

		
		/// <summary>
		/// Executes the command for RequestAd
		/// </summary>
		public virtual void ExecuteRequestAd(  )
		{
			// Sender is set to this view's model because RequestAdHandler reads command.Sender as
			// an AdButtonViewModel to pick which view model to act on.
			AdButton.RequestAd.OnNext(new RequestAdCommand ()
			{
			    Sender = AdButton
			});
		}

		/// <summary>
		/// Executes the command for RequestAd
		/// </summary>
        public virtual void ExecuteRequestAd( RequestAdCommand command)
        {
            // Any Sender the caller set is replaced, so the command always reports this view's
            // model.
            command.Sender = AdButton;
            AdButton.RequestAd.OnNext(command);
        }
	}
}
