/*
 * Blurs the screen while a popup menu is shown, by tweening the blurSize of a BlurOptimized image
 * effect. KernelLoaded adds this component's MenuNames to PopUpEffect.Menus and sets
 * PopUpEffect.TransitionTime from blurTime. Transition-in and transition-out commands each start
 * TweenBlurValue only when PopUpEffect.Active is in the opposite state, so a repeated command of
 * the same kind is ignored. The blur stays disabled from Awake until the first tween, and
 * FinishTween disables it again after a blur-out.
 */
using UnityEngine;
using System.Collections.Generic;
using Draterex;
using Invert.Core.GraphDesigner;
using UnityStandardAssets.ImageEffects;
using uFrame.Kernel;

namespace Draterex
{
    public class BlurEffect : BlurEffectBase
    {
        /// <summary>
        /// Must be assigned in the inspector; Awake and every tween use it without a null check.
        /// </summary>
        public BlurOptimized blur;
        private float _blurValue;
        public bool debug;
        /// <summary>
        /// End blur size of a blur-in and start size of a blur-out.
        /// </summary>
        public float targetBlurValue = 3.0f;
        public float blurTime = 0.3f;
        public List<string> MenuNames = new List<string>();

        private void Awake()
        {
            blur.enabled = false;
        }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            // AddRange appends, so each instance adds its names and duplicates are kept.
            PopUpEffect.Menus.AddRange(MenuNames);
            PopUpEffect.TransitionTime = blurTime;
        }

        public override void TransitionInExecuted(TransitionInCommand command)
        {
            if (debug)
                Debug.Log("Transition In");
            if (!PopUpEffect.Active)
            {
                TweenBlurValue();
                
            }
            
        }
        public override void TransitionOutExecuted(TransitionOutCommand command)
        {
            if (debug)
                Debug.Log("Transition out");
            if (PopUpEffect.Active)
            {
                TweenBlurValue();
                
            }
        }

        /// <summary>
        /// Direction follows PopUpEffect.Active: inactive blurs 0 to targetBlurValue, e.g. 0 to 3
        /// over 0.3 s; active reverses it. Active flips as the tween starts, so a transition request
        /// during the tween reverses it; cancelling first stops the overlapping tween from finishing.
        /// </summary>
        void TweenBlurValue()
        {
            LeanTween.cancel(gameObject);

            var fromValue = 0f;
            var toValue = targetBlurValue;
            if (PopUpEffect.Active)
            {
                fromValue = targetBlurValue;
                toValue = 0f;
            }
            PopUpEffect.Active = !PopUpEffect.Active;
            // Setting the start size before enabling keeps the first rendered frame from using the
            // previous size.
            blur.blurSize = fromValue;
            blur.enabled = true;
            // setIgnoreTimeScale lets the tween advance while Time.timeScale is zero.
            LeanTween.value(gameObject, UpdateBlurValue, fromValue, toValue, PopUpEffect.TransitionTime).setOnComplete(FinishTween).setIgnoreTimeScale(true);
        }

        void UpdateBlurValue(float value)
        {
            if(debug)
                Debug.Log("Transition: " + value);
            blur.blurSize = value;
        }

        /// <summary>
        /// The blur is switched off once a blur-out completes.
        /// </summary>
        void FinishTween()
        {
            if (debug)
                Debug.Log("Transition Finished");
            
            if (!PopUpEffect.Active)
            {
                blur.enabled = false;
            }
        }



        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
