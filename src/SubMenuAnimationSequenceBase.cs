/*
 * Links the sequence animation to its sub-menu. SubMenu casts the view's bound view model to
 * SubMenuViewModel on every read, and each Execute method publishes an open, close or
 * finish-animation command on that view model's signal with Sender set to it.
 */
using UnityEngine;
using Draterex;

namespace Draterex
{
    public class SubMenuAnimationSequenceBase : SubMenuAnimation
    {
        /// <summary>
        /// Throws if View is null or if its view model is not a SubMenuViewModel.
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
        /// These overloads overwrite any Sender already on the passed command, so subscribers see
        /// this sub-menu as the sender.
        /// </summary>
        public override void ExecuteOpenSubMenu(OpenSubMenuCommand command)
        {
            command.Sender = SubMenu;
            SubMenu.OpenSubMenu.OnNext(command);
        }
        public override void ExecuteCloseSubMenu(CloseSubMenuCommand command)
        {
            command.Sender = SubMenu;
            SubMenu.CloseSubMenu.OnNext(command);
        }
        public override void ExecuteFinishAnimation(FinishAnimationCommand command)
        {
            command.Sender = SubMenu;
            SubMenu.FinishAnimation.OnNext(command);
        }
    }
}
