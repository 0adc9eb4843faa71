/*
 * Gives a view component on a sub menu view shortcuts that publish commands on the
 * SubMenuViewModel's command streams, with that view model set as the Sender.
 */
using UnityEngine;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Attributes;
using Draterex;
using UniRx;

namespace Draterex {
    public partial class SubMenuAnimationBase : ViewComponent {
        /// <summary>
        /// Gets the SubMenu context object.
        /// </summary>
        public virtual SubMenuViewModel SubMenu
        {
            get
            {
                // Casts the owning view's view model; this throws InvalidCastException if the view
                // is bound to a different view model type.
                return (SubMenuViewModel)View.ViewModelObject;
            }
        }
        /// <summary>
        /// The parameterless forms build a new command with only Sender set.
        /// </summary>
        public virtual void ExecuteOpenSubMenu() {
            SubMenu.OpenSubMenu.OnNext(new OpenSubMenuCommand { Sender = SubMenu});
        }
        public virtual void ExecuteCloseSubMenu() {
            SubMenu.CloseSubMenu.OnNext(new CloseSubMenuCommand { Sender = SubMenu});
        }
        public virtual void ExecuteFinishAnimation() {
            SubMenu.FinishAnimation.OnNext(new FinishAnimationCommand { Sender = SubMenu});
        }
        /// <summary>
        /// These overloads overwrite any Sender the caller set, then publish the same command
        /// object.
        /// </summary>
        public virtual void ExecuteOpenSubMenu(OpenSubMenuCommand command) {
            command.Sender = SubMenu;
            SubMenu.OpenSubMenu.OnNext(command);
        }
        public virtual void ExecuteCloseSubMenu(CloseSubMenuCommand command) {
            command.Sender = SubMenu;
            SubMenu.CloseSubMenu.OnNext(command);
        }
        public virtual void ExecuteFinishAnimation(FinishAnimationCommand command) {
            command.Sender = SubMenu;
            SubMenu.FinishAnimation.OnNext(command);
        }
        /// <summary>
        /// AddToMenuManager has only this overload, so the caller must supply the command.
        /// </summary>
        public virtual void ExecuteAddToMenuManager(AddToMenuManagerCommand command) {
            command.Sender = SubMenu;
            SubMenu.AddToMenuManager.OnNext(command);
        }
    }
}
