/*
 * Registers this shared element with every sub-menu listed in sharingMenus, then asks it to check
 * its shared focus. AddSubMenu first runs 0.1 s after KernelLoaded and retries every 0.5 s until
 * each listed SubMenuView has a view model; an empty list succeeds at once. On a LoadSceneCommand
 * event, an idle element closes itself.
 */
using System;
using System.Collections.Generic;
using Draterex;
using UniRx;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace Draterex
{
    public class SharedElementView : SharedElementViewBase
    {
        public List<SubMenuView> sharingMenus = new List<SubMenuView>();
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            OnEvent<LoadSceneCommand>().Subscribe(LoadSceneHandler).DisposeWith(gameObject);
            Invoke("AddSubMenu", 0.1f);
        }

        void AddSubMenu()
        {
            var sucess = true;

            for (int i = 0; i < sharingMenus.Count; i++)
            {
                if (sharingMenus[i].SubMenu == null)
                {
                    sucess = false;
                    break;
                }
            }
            if (!sucess)
            {
                Invoke("AddSubMenu", 0.5f);
                return;
            }

            for (int i = 0; i < sharingMenus.Count; i++)
            {
                // Skipping menus already present keeps SharingMenus free of duplicates, even
                // across repeated runs.
                if(SharedElement.SharingMenus.Contains(sharingMenus[i].SubMenu))
                    continue;
            
                SharedElement.SharingMenus.Add(sharingMenus[i].SubMenu);
            }

            ExecuteCheckSharedFocus();
        }

        public void LoadSceneHandler(LoadSceneCommand loadCommand)
        {
            if (SharedElement.State is MenuIdle)
            {
                ExecuteCloseSubMenu();
            }
        }

    }
}
