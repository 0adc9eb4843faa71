/*
 * Gives the simultaneous animation its link to the sub-menu. SubMenu reads the view's view model
 * and casts it, and the Execute methods send open, close and finish-animation commands to that
 * model's signals, each naming the sub-menu as Sender.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using Draterex;
using UniRx;
namespace Draterex
{
	public class SubMenuSimultaneousAnimationBase : SubMenuAnimation
	{
		
		/// <summary>
		/// Evaluated on each access, so it follows whatever view model the view is bound to at that
		/// moment, and a null View throws.
		/// </summary>
		public override SubMenuViewModel SubMenu
		{
			get
			{
				return (SubMenuViewModel) View.ViewModelObject;
			}
		}
	
 	    public override void ExecuteOpenSubMenu()
	    {
	        SubMenu.OpenSubMenu.OnNext(new OpenSubMenuCommand()
	        {
	             Sender = SubMenu,
	        });
	    }
	
 	    public override void ExecuteCloseSubMenu()
	    {
	        SubMenu.CloseSubMenu.OnNext(new CloseSubMenuCommand()
	        {
	             Sender = SubMenu,
	        });
	    }
	
 	    public override void ExecuteFinishAnimation()
	    {
	        SubMenu.FinishAnimation.OnNext(new FinishAnimationCommand()
	        {
	             Sender = SubMenu,
	        });
	    }
	
        /// <summary>
        /// Sets Sender on the given command before publishing, overwriting any value the caller put
        /// there.
        /// </summary>
        public override void ExecuteOpenSubMenu(OpenSubMenuCommand command)
        {
            command.Sender = this.SubMenu;
            SubMenu.OpenSubMenu.OnNext(command);
        }
        public override void ExecuteCloseSubMenu(CloseSubMenuCommand command)
        {
            command.Sender = this.SubMenu;
            SubMenu.CloseSubMenu.OnNext(command);
        }
        public override void ExecuteFinishAnimation(FinishAnimationCommand command)
        {
            command.Sender = this.SubMenu;
            SubMenu.FinishAnimation.OnNext(command);
        }
    }
}
