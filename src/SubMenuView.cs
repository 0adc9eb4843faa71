/*
 * Shows and animates one sub-menu as its view model moves through its menu states. Primed resets
 * the animation to its start position, AnimateOpen enables the canvas, activates the object and
 * starts the entry animation, Idle snaps to the finished position, and AnimateClose starts the
 * exit animation. FinishEntry and FinishExit report the end of an animation with a
 * FinishAnimationCommand and clear SkipAnimation. Disabling the object forces the state back to
 * MenuPrimed, and enabling it waits for a model and hides the object again if that model is
 * primed.
 */
using Draterex;
using System.Collections;
using System.Collections.Generic;
using uFrame.Kernel;
using UnityEngine;

namespace Draterex
{
    public class SubMenuView : SubMenuViewBase
    {
        public bool canClose;
        [HideInInspector]
        private SubMenuAnimation _anim;
        private Canvas canvas;
        public bool debug;

        void Awake()
        {
            canvas = GetComponent<Canvas>();
            if (canvas == null)
                canvas = GetComponentInParent<Canvas>();

            // The canvas, on this object or a parent, starts hidden and is first shown in
            // OnMenuAnimateOpen.
            if (canvas != null)
                canvas.enabled = false;
                
        }

        public override void OnMenuPrimed()
        {
            base.OnMenuPrimed();

            SubMenuAnimation.InitPosition();
            if(debug)
                Debug.Log("Animate Primed " + SubMenu.Identifier + ", time: " + Time.realtimeSinceStartup);
        }

        public override void OnMenuAnimateOpen()
        {
            base.OnMenuAnimateOpen();

            if (canvas != null)
                canvas.enabled = true;
            else
                Debug.Log("No canvas");

            gameObject.SetActive(true);

            SubMenuAnimation.StartEntryAnimation();
            if(debug)
                Debug.Log("Animate open " + SubMenu.Identifier);
        }



        public override void OnMenuIdle()
        {
            base.OnMenuIdle();

            SubMenuAnimation.FinishPosition();
            if(debug)
                Debug.Log("Animate idle " + SubMenu.Identifier);
        }

        public override void OnMenuAnimateClose()
        {
            base.OnMenuAnimateClose();

          

            SubMenuAnimation.StartExitAnimation();
            if(debug)
                Debug.Log("Animate close " + SubMenu.Identifier + ", time: " + Time.realtimeSinceStartup);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            StartCoroutine("Check");
        }
        protected override void OnDisable()
        {
            base.OnDisable();
            if (SubMenu != null)
            {
               
                SubMenu.StateProperty.SetState<MenuPrimed>();
            }
          
        }

        IEnumerator Check()
        {
            // Polls once per frame until a view model is bound.
            while (SubMenu == null)
                yield return null;
            
            if(SubMenu.State is MenuPrimed)
                gameObject.SetActive(false);
        }

        public void FinishEntry()
        {
            if(debug)
                Debug.Log("Entry animation finished");
            SubMenu.FinishAnimation.OnNext(new FinishAnimationCommand());
            SubMenu.SkipAnimation = false;
        }

        public void FinishExit()
        {
            SubMenu.FinishAnimation.OnNext(new FinishAnimationCommand());

            // Checked after FinishAnimation is sent, so a state change made by handling that
            // command is seen here.
            if (SubMenu.State is MenuPrimed)
            {
                gameObject.SetActive(false);
            }

            SubMenu.SkipAnimation = false;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // Copies the inspector's canClose flag into the model.
            SubMenu.CanCloseStack = canClose;
        }
    }
}
