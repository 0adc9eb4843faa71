/*
 * Hides every GameObject in disableList while a LoadingScreen event reports loading, and shows
 * them again once an event reports it has ended. Awake deactivates the list up front, so the
 * objects stay hidden until the first such event arrives after KernelLoaded subscribes.
 */
using System.Collections.Generic;
using UniRx;
using uFrame.MVVM.Bindings;
using UnityEngine;

namespace Draterex
{
    public class DisableDuringLoad : DisableDuringLoadBase
    {
        public bool debug;
        public List<GameObject> disableList = new List<GameObject>();

        void Awake()
        {
            ActivateList(false);
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            OnEvent<Draterex.LoadingScreen>().Subscribe(LoadingHandler).DisposeWith(gameObject);
        }

        void ActivateList(bool activate)
        {
            for (int i = 0; i < disableList.Count; i++)
            {
                disableList[i].SetActive(activate);
            }
        }

        void LoadingHandler(LoadingScreen data)
        {
            if (debug)
                Debug.Log("is loading: " + data.IsLoading);

            ActivateList(!data.IsLoading);
        }
        
    }
}
