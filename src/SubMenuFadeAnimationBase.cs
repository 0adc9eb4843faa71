/*
 * Connects the fade animation to its sub-menu view model, which is taken afresh from
 * View.ViewModelObject on each access. It forwards open, close and finish-animation requests to
 * that model's signals with Sender set to the sub-menu.
 */
using uFrame.MVVM;
using UnityEngine;

namespace Draterex
{
    public class SubMenuFadeAnimationBase : SubMenuAnimation
    {
        /// <summary>
        /// An InvalidCastException results if the bound view model is of another type.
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
        /// The command overloads reuse the caller's object but replace its Sender, so a sender
        /// supplied by the caller is lost.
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
