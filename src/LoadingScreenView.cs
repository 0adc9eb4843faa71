/*
 * Shows the loadingScreen object and this view's own GameObject while LoadingScreen events report
 * loading, and hides both when loading ends. Each branch first checks loadingScreen.activeSelf, so
 * an event repeating the current state changes nothing. ProgressChanged is overridden with an
 * empty body, so progress values are ignored.
 */
using System;
using Draterex;
using Invert.uFrame.MVVM;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM.Bindings;

namespace Draterex
{
    public class LoadingScreenView : LoadingScreenViewBase
    {
        public bool debug;
        public GameObject loadingScreen;
        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // Disposed with the GameObject, so it ends with this view.
            OnEvent<Draterex.LoadingScreen>().Subscribe(LoadingHandler).DisposeWith(gameObject);
        }

        void LoadingHandler(LoadingScreen data)
        {
            if(debug)
                Debug.Log("is loading: " + data.IsLoading);

            if (!data.IsLoading)
            {
                if (loadingScreen.activeSelf)
                {
                    loadingScreen.SetActive(false);
                    gameObject.SetActive(false);
                }
            }
            else
            {
                // Only loadingScreen's own active flag is tested, so this GameObject is switched
                // only alongside it.
                if (!loadingScreen.activeSelf)
                {
                    loadingScreen.SetActive(true);
                    gameObject.SetActive(true);
                }
            }
        }

        public override void ProgressChanged(float arg1)
        {
            
        }

    }


}
