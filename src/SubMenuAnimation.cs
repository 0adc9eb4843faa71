/*
 * Ties a sub-menu view's state machine to animation hooks. Once the view model is available, it
 * subscribes to state changes and maps the open, close, primed and idle states to entry, exit,
 * start-position and end-position calls. Subclasses override the position and animation methods,
 * count running tweens in animationsInProgress, and report completion to the SubMenuView through
 * FinishEntry or FinishExit. When the sub-menu asks to skip animation, the start methods jump to
 * the final layout, zero the counter, report completion at once and set skip so overrides can
 * return early.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UniRx;
using Invert.StateMachine;
using Invert.Core;

namespace Draterex
{
    public class SubMenuAnimation : SubMenuAnimationBase
    {
        public bool debug;

        protected int animationsInProgress;
        protected bool skip;

        protected bool _inited;

        /// <summary>
        /// Falls back to a ViewBase on the same GameObject when View was not assigned, and does so
        /// before base.Awake runs.
        /// </summary>
        public override void Awake()
        {
            if (View == null)
            {
                View = this.GetComponent<ViewBase>();
            }
            base.Awake();
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void OnDisable()
        {
        }

        /// <summary>
        /// Retries every 0.1 seconds through Invoke until SubMenu is non-null, then subscribes
        /// once, and _inited makes later calls do nothing. Invoke finds the method by its name
        /// string, so renaming CheckInit breaks the retry.
        /// </summary>
        protected void CheckInit()
        {
            if (_inited)
            {
                return;
            }
            if (debug) Debug.Log("animation object: "+name);
            if (SubMenu == null)
            {
                Invoke("CheckInit", 0.1f);
            }
            else
            {
                WaitToInit();
            }
        }

        protected void WaitToInit()
        {
            if (debug) Debug.Log(name+" state: " + SubMenu.State.Name);
            InitPosition();
            // The subscription is disposed along with the GameObject, so state changes stop
            // reaching this component once the object is destroyed.
            SubMenu.State.StateMachine.Subscribe(state =>
            {
                if (state is MenuAnimateOpen)
                {
                    StartEntryAnimation();
                }
                else if (state is MenuAnimateClose)
                {
                    StartExitAnimation();
                }
                else if (state is MenuPrimed)
                {
                    InitPosition();
                }
                else if (state is MenuIdle)
                {
                    FinishPosition();
                }
            }).DisposeWith(gameObject);

            _inited = true;
        }

        public virtual void FinishPosition()
        {
        }

        public virtual void InitPosition()
        {
        }

        /// <summary>
        /// On skip, this applies the final layout and tells the view that entry finished. Overrides
        /// must therefore check skip after calling this and must not start tweens when it is set.
        /// </summary>
        public virtual void StartEntryAnimation()
        {
            if (SubMenu.SkipAnimation)
            {
                FinishPosition();
                skip = true;
                animationsInProgress = 0;
                (View as SubMenuView).FinishEntry();
            }
            else
            {
                skip = false;
            }
        }

        protected virtual void FinishEntryAnimation()
        {
            if (debug)
            {
                Debug.Log("Notify Entry animation finished");
            }
            ((SubMenuView)View).FinishEntry();
        }

        public virtual void StartExitAnimation()
        {
            if (SubMenu.SkipAnimation)
            {
                InitPosition();
                skip = true;
                animationsInProgress = 0;
                ((SubMenuView) View).FinishExit();
            }
            else
            {
                skip = false;
            }
        }

        protected virtual void FinishExitAnimation()
        {
            ((SubMenuView) View).FinishExit();
        }

    }
}
