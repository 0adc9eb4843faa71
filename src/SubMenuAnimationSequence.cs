/*
 * Moves a list of RectTransforms one after another between paired start and end anchored positions
 * with LeanTween, each part starting later by its accumulated delay. Entry runs the parts in list
 * order toward endPositions, and exit runs them in reverse toward startPositions. Each direction
 * uses a coroutine that launches one tween per frame. Every tween completion decrements
 * animationsInProgress, and the view is told that entry or exit finished once the count falls
 * below one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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
    public class SubMenuAnimationSequence : SubMenuAnimationSequenceBase
    {
        public float animationTime = 0.3f;
        /// <summary>
        /// startPositions and endPositions need at least as many entries as sequenceParts, since
        /// every loop indexes them by the part index, but animationDelays may be shorter.
        /// </summary>
        public List<RectTransform> sequenceParts;
        
        public List<Vector2> startPositions;
        public List<Vector2> endPositions;

        /// <summary>
        /// Delays add up. With delays 0.1, 0.2 and 0.05, entry starts the parts after 0.1, 0.3 and
        /// 0.35 seconds, and parts past the end of the list reuse the last total.
        /// </summary>
        public List<float> animationDelays;

        public LeanTweenType tweenType;

        public override void InitPosition()
        {
            base.InitPosition();
            animationsInProgress = 0;

            for (int i = 0; i < sequenceParts.Count; i++)
            {
                sequenceParts[i].anchoredPosition = startPositions[i];

                if (debug)Debug.Log(sequenceParts[i] + " position: " + sequenceParts[i].anchoredPosition);
            }
        }

        public override void FinishPosition()
        {
            base.FinishPosition();
            animationsInProgress = 0;
            for (int i = 0; i < sequenceParts.Count; i++)
            {
                sequenceParts[i].anchoredPosition = endPositions[i];

                if (debug)Debug.Log(sequenceParts[i] + " position: " + sequenceParts[i].anchoredPosition);
            }
        }

        public override void StartEntryAnimation()
        {
            base.StartEntryAnimation();
            // A new entry request while tweens are still counted is ignored rather than restarted.
            if (animationsInProgress > 0)
            {
                return;
            }
            // With skip set or no parts, the layout snaps to the end and FinishEntryAnimation runs
            // with the counter at zero. The counter drops to -1, is clamped back to 0, and
            // completion is reported.
            if (skip || sequenceParts.Count == 0)
            {
                skip = false;
                FinishPosition();
                FinishEntryAnimation();
                return;
            }
            if (debug) Debug.Log(name+" Start entry animation");
            // The coroutine is started by name, so its method must keep the name
            // AnimatePartsEntry.
            StartCoroutine("AnimatePartsEntry");
        }

        IEnumerator AnimatePartsEntry()
        {
            yield return null;
            float delay = 0;
            for (int i = 0; i < sequenceParts.Count; i++)
            {
                animationsInProgress++;
                if(debug)Debug.Log(name+" Starting animation: " + i);
                if (i < animationDelays.Count)
                {
                    delay += animationDelays[i];
                }
                // setUseEstimatedTime makes the tween ignore Time.timeScale, and each completion
                // goes to the counting FinishEntryAnimation below.
                LeanTween.move(sequenceParts[i], endPositions[i], animationTime)
                    .setEase(tweenType)
                    .setUseEstimatedTime(true)
                    .setOnComplete(FinishEntryAnimation)
                    .setDelay(delay);
                yield return null;
            }

        }

        public override void StartExitAnimation()
        {
            base.StartExitAnimation();
            if (animationsInProgress > 0)
            {
                return;
            }
            if (skip || sequenceParts.Count == 0)
            {
                skip = false;
                InitPosition();
                FinishExitAnimation();
                return;
            }
            if (debug) Debug.Log(name + " Start exit animation");
            StartCoroutine("AnimatePartsExit");
        }

        IEnumerator AnimatePartsExit()
        {

            float delay = 0;
            // The loop runs in reverse order, so delays accumulate from the last part. With delays
            // 0.1, 0.2 and 0.05, part 2 moves after 0.05, part 1 after 0.25 and part 0 after 0.35
            // seconds.
            for (int i = sequenceParts.Count - 1; i >= 0; i--)
            {
                animationsInProgress++;
                if (debug) Debug.Log(name+" Animations in progress: " + animationsInProgress);
                if (i < animationDelays.Count)
                {
                    delay += animationDelays[i];
                }

                LeanTween.move(sequenceParts[i], startPositions[i], animationTime)
                    .setEase(tweenType)
                    .setUseEstimatedTime(true)
                    .setOnComplete(FinishExitAnimation)
                    .setDelay(delay);
                yield return null;
            }
        }

        protected override void FinishEntryAnimation()
        {
            animationsInProgress--;
            // The clamp keeps a completion without a matching start from driving the counter
            // negative, so the next start guard still sees zero.
            if (animationsInProgress < 0)
            {
                animationsInProgress = 0;
            }
            if (debug)
            {
                Debug.Log(name+" Animations in progress: " + animationsInProgress);
            }
            if (animationsInProgress < 1)
            {
                base.FinishEntryAnimation();
            }

        }

        protected override void FinishExitAnimation()
        {
            animationsInProgress--;
            if (animationsInProgress < 0)
            {
                animationsInProgress = 0;
            }
            if (debug)
            {
                Debug.Log(name+" Animations in progress: " + animationsInProgress);
            }
            if (animationsInProgress < 1)
            {
                base.FinishExitAnimation();
            }

        }
    }
}
