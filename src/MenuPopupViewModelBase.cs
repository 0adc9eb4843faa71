using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using Draterex;
namespace Draterex
{
	/// <summary>
	/// Pop-up menu with no data of its own; it binds, saves and restores exactly what a sub-menu
	/// does.
	/// </summary>
	public class MenuPopupViewModelBase : SubMenuViewModel
    {
		
        public MenuPopupViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public override void Bind()
        {
            base.Bind();
        }
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        /// <summary>
        /// Gets a list of each needed command the [MenuPopup] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        /// <summary>
        /// Gets a list of each needed property the [MenuPopup] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
	}
}
