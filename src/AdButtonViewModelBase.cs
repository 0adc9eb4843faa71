using System.Collections.Generic;
using Invert.IOC;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using IEvent = Invert.Common.IEvent;
using IEventHandler = Invert.Common.IEventHandler;

namespace Draterex
{
	public  class AdButtonViewModelBase : ViewModel   
	{
	    /// <summary>
	    /// Both fields are null until Bind creates them, so AdAvailable and RequestAd must not be
	    /// used before Bind.
	    /// </summary>
	    private P<bool> _AdAvailableProperty;
		  private Signal<RequestAdCommand> _RequestAd;
	
	    public AdButtonViewModelBase ( IEventAggregator aggregator ) : base (aggregator) 
		{
		}
		#region Properties

		/// <summary>
		/// Stores the AdAvailable property value.
		/// </summary>
		
		public virtual P<bool> AdAvailableProperty
		{
		get 
			{
				return _AdAvailableProperty;
			}
			set 
			{
				_AdAvailableProperty = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets the AdAvailable property.
		/// </summary>
		public virtual bool AdAvailable
		{
			get 
			{
				return AdAvailableProperty.Value;
			}
			set 
			{
				AdAvailableProperty.Value = value;
			}
		}
		#endregion
		#region Commands

        /// <summary>
        /// Command Implementation for the RequestAd command.
        /// </summary>
		public virtual Signal<RequestAdCommand> RequestAd 
		{
			get
			{
				return _RequestAd;
			}
			set
			{
				_RequestAd = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Binds the commands and properties of the view model
		/// </summary>
		public override void Bind()
		{
		    base.Bind();
			//Command Implementation for RequestAd
			RequestAd = new Signal<RequestAdCommand>(this);

		   // Named like the "AdAvailable" key that Read and Write use.
		   _AdAvailableProperty = new P<bool>(this, "AdAvailable");
		}
		
		/// <summary>
		/// Executes the command for RequestAd
		/// </summary>
		public virtual void ExecuteRequestAd(  )
		{
			// Sender stays unset on this path, whereas AdButtonViewBase.ExecuteRequestAd sets it
			// to its view model.
			RequestAd.OnNext(
			new RequestAdCommand ()
			{
			}
			);
		}
		
		/// <summary>
		/// Used to read the state of this instance to.
		/// </summary>
		public override void Read( ISerializerStream stream )
		{
		    base.Read( stream );
			// Goes through the AdAvailable setter, so Bind must have created the property before
			// Read runs.
			AdAvailable = stream.DeserializeBool ("AdAvailable");
		}
		
		/// <summary>
		/// Used to write the state of this instance
		/// </summary>
		public override void Write( ISerializerStream stream )
		{
		    base.Write( stream );
			stream.SerializeBool("AdAvailable", AdAvailable);
		}
		
		protected override void FillCommands (List<ViewModelCommandInfo> list)
		{
		    base.FillCommands(list);
		    // ParameterType void marks RequestAd as a command that takes no argument.
		    list.Add(new ViewModelCommandInfo("RequestAd", RequestAd){ ParameterType = typeof(void)});
		}
		
		protected override void FillProperties (List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			list.Add(new ViewModelPropertyInfo(_AdAvailableProperty, false ,false ,false ,false));
		}
	}
}
