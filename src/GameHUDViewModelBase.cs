/*
 * Game HUD view model layer that adds no properties, commands or serialized fields of its own.
 * Each override below only calls the SubMenuViewModel implementation, so HUD binding,
 * serialization and command lists all come from that base.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Draterex;
namespace Draterex
{
	public class GameHUDViewModelBase : SubMenuViewModel
	{
		
		public GameHUDViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}

        public override void Bind() 
        {
            base.Bind();
        }
	
		public override void Read(ISerializerStream stream)
		{
            base.Read(stream);
		}
		
		public override void Write(ISerializerStream stream)
		{
            base.Write(stream);
		}
		
		protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
		}
		
		/// <summary>
		/// Nothing is appended after the base call, so the HUD exposes exactly the base's
		/// properties for binding.
		/// </summary>
		protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
		}
	}
}
