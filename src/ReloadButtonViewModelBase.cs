using System.Collections.Generic;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace Draterex
{
	public  class ReloadButtonViewModelBase : ViewModel   
	{
		  private Signal<SendReloadCommand> _SendReload;
	
	    public ReloadButtonViewModelBase ( IEventAggregator aggregator ) : base (aggregator) 
		{
		}
		#region Commands

        /// <summary>
        /// Command Implementation for the SendReload command.
        /// </summary>
		public virtual Signal<SendReloadCommand> SendReload 
		{
			get
			{
				return _SendReload;
			}
			set
			{
				_SendReload = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Binds the commands and properties of the view model
		/// </summary>
		public override void Bind()
		{
		    base.Bind();
			//Command Implementation for SendReload
			SendReload = new Signal<SendReloadCommand>(this);
		}
		
		/// <summary>
		/// Executes the command for SendReload
		/// </summary>
		public virtual void ExecuteSendReload(  )
		{
			SendReload.OnNext(
			new SendReloadCommand ()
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
		}
		
		/// <summary>
		/// Used to write the state of this instance
		/// </summary>
		public override void Write( ISerializerStream stream )
		{
		    base.Write( stream );
		}
		
		protected override void FillCommands (List<ViewModelCommandInfo> list)
		{
		    base.FillCommands(list);
		    list.Add(new ViewModelCommandInfo("SendReload", SendReload){ ParameterType = typeof(void)});
		}
		
		protected override void FillProperties (List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
		}
	}
}
