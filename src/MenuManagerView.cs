/*
 * Drives the menu stack: the Cancel button closes the top menu, sub-menus added to the stack are
 * opened and focused, and removed ones are closed. A sub-menu opens only once it is MenuPrimed;
 * one not yet primed gets a one-shot watch on its next state change, and _waiting allows only one
 * such watch at a time.
 */
using Draterex;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.Kernel;

namespace Draterex
{
    public class MenuManagerView : MenuManagerViewBase
    {
        private bool _waiting;

        public override void Update()
        {
            base.Update();

            // Cancel is ignored before a view model is bound and while a transition runs.
            if (MenuManager == null || MenuManager.TransitionInProgress)
                return;

            if (Input.GetButtonDown("Cancel"))
            {
                MenuManager.CloseCurrentMenu.OnNext(new CloseCurrentMenuCommand());
            }
        }

        public override void MenuStackOnAdd(SubMenuViewModel item)
        {
            base.MenuStackOnAdd(item);

            // A sub-menu flagged to skip animation only has the flag reset; it is neither opened
            // nor focused.
            if (item.SkipAnimation)
            {
                item.SkipAnimation = false;
                return;
            }


            if (item.State is MenuPrimed)
            {
                item.OpenSubMenu.OnNext(new OpenSubMenuCommand());
            }
            else
            {
                // While another sub-menu's watch is pending, this one is neither watched nor given
                // focus.
                if (_waiting)
                    return;
                _waiting = true;
                // Opens the sub-menu if its next state is MenuPrimed; the wait ends, and the
                // subscription is disposed, at that next StateProperty change.
                item.StateProperty.Subscribe(
                    state =>
                    {
                        if (state is MenuPrimed)
                        {

                            item.OpenSubMenu.OnNext(new OpenSubMenuCommand());
                        }
                        _waiting = false;
                    }).DisposeWhenChanged(item.StateProperty, true);
            }

            MenuManager.MenuFocus = item;
        }

        public override void MenuStackOnRemove(SubMenuViewModel item)
        {
            base.MenuStackOnRemove(item);

            // Only an idle sub-menu is sent a close command; a primed one just has its skip flag
            // cleared.
            if (item.State is MenuIdle)
                item.CloseSubMenu.OnNext(new CloseSubMenuCommand());
            else if (item.State is MenuPrimed)
                item.SkipAnimation = false;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
        }
    }
}
