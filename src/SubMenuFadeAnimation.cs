/*
 * Fades a CanvasGroup in and out with LeanTween as the sub-menu opens and closes, using the group
 * on container if one is set and otherwise the one on this object. Entry tweens alpha from 0 up to
 * targetAlpha, and exit tweens it from the current alpha down to 0. A single counted tween reports
 * completion to the view through the base finish methods.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using UniRx;
using Invert.StateMachine;
using Invert.Core;

namespace Draterex
{
    public class SubMenuFadeAnimation : SubMenuFadeAnimationBase
    {
        public RectTransform container;
        private CanvasGroup canvas;
        public float targetAlpha = 1.0f;
         public float animationTime = 0.3f;

        public override void Awake()
        {
            base.Awake();
            if (container != null)
            {
                canvas = container.GetComponent<CanvasGroup>();
            }
            else
            {
                canvas = GetComponent<CanvasGroup>();
            }
        }

        /// <summary>
        /// Each enable starts the panel invisible. Awake has already run by this point, so canvas
        /// has been assigned.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            canvas.alpha = 0;
        }

        public override void StartEntryAnimation()
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, and
            // in that case the method returns before touching View.
            if (this == null)
            {
                return;
            }
            // Without a view, the start is retried by name through Invoke every 0.1 seconds.
            if (View == null)
            {
                Invoke("StartEntryAnimation", 0.1f);
                Debug.Log("invoking again");
                return;
            }
            if (debug) Debug.Log("entryanimations in progress: " + animationsInProgress);
            // Only one fade runs at a time, so a request made during a fade is dropped.
            if (animationsInProgress != 0)
            {
                return;
            }
            if(debug)Debug.Log("starting fade in");
            base.StartEntryAnimation();
            // The base call has already reported the finish on the skip path.
            if (skip) return;
            animationsInProgress++;
            LeanTween.value(gameObject, UpdateCanvasAlpha, 0.0f, targetAlpha, animationTime)
                .setUseEstimatedTime(true)
                .setOnComplete(FinishEntryAnimation);
             

        }

        private void UpdateCanvasAlpha(float alpha)
        {
            if(debug)Debug.Log("Fade alpha: " + alpha);
            canvas.alpha = alpha;
        }

        public override void StartExitAnimation()
        {
            if (animationsInProgress != 0)
            {
                return;
            }
            base.StartExitAnimation();
            if (skip) return;
            animationsInProgress++;
            if (debug) Debug.Log("starting fade out");
            // The fade starts from the present alpha rather than from targetAlpha: with
            // targetAlpha at 0.6, the fade-out goes from 0.6 to 0.
            LeanTween.value(gameObject, UpdateCanvasAlpha, canvas.alpha, 0.0f, animationTime)
                .setUseEstimatedTime(true)
                .setOnComplete(FinishExitAnimation);
        }

        protected override void FinishEntryAnimation()
        {
            if (debug) Debug.Log(name+ " entry finished");
            animationsInProgress--;
            base.FinishEntryAnimation();
            if (debug)
            {
                Debug.Log("fade in finished");
            }
        }

        protected override void FinishExitAnimation()
        {
            animationsInProgress--;
            base.FinishExitAnimation();
            if (debug)
            {
                Debug.Log("fade out finished");
            }
        }
    }
}
