/*
 * Slides every RectTransform in sides at the same time between its start and end anchored
 * positions, easing with easeOutCirc. Entry moves the sides to endPositions and exit moves them
 * back to startPositions. Each tween's completion decrements animationsInProgress, and the last
 * one tells the view that entry or exit finished. InitPosition and FinishPosition set the same
 * positions instantly.
 */
using System.Collections.Generic;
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
    public class SubMenuSimultaneousAnimation : SubMenuSimultaneousAnimationBase
    {

        private float _height;
        public float animationTime = 0.3f;
        public List<RectTransform> sides;

        /// <summary>
        /// Both lists are read at each index of sides, so each needs at least sides.Count entries.
        /// </summary>
        public List<Vector2> startPositions;
        public List<Vector2> endPositions;
        
        public override void InitPosition()
        {
            base.InitPosition();
            for (int i = 0; i < sides.Count; i++)
            {
                sides[i].anchoredPosition = startPositions[i];
            }
        }

        public override void FinishPosition()
        {
            base.FinishPosition();
            for (int i = 0; i < sides.Count; i++)
            {
                sides[i].anchoredPosition = endPositions[i];
            }
        }

        public override void StartEntryAnimation()
        {
            // This guard comes before base.StartEntryAnimation, so even a skip request is ignored
            // while tweens are running.
            if (animationsInProgress > 0)
            {
                return;
            }
            if(debug) Debug.Log("Start entry animation");
            
            base.StartEntryAnimation();
            if (skip) return;
            // With three sides the counter rises to 3, completions bring it to 2, 1 and then 0,
            // and only that last completion calls the base finish.
            for (int i = 0; i < sides.Count; i++)
            {
                if(debug)Debug.Log("Animate "+sides[i].name);
                animationsInProgress++;
                LeanTween.move(sides[i], endPositions[i], animationTime)
                    .setEase(LeanTweenType.easeOutCirc)
                    .setUseEstimatedTime(true)
                    .setOnComplete(FinishEntryAnimation);
            }

        }

        public override void StartExitAnimation()
        {
            if (animationsInProgress > 0)
            {
                return;
            }
            if(debug) Debug.Log("Start exit animation");
            base.StartExitAnimation();
            if (skip) return;
            for (int i = 0; i < sides.Count; i++)
            {
                animationsInProgress++;
                LeanTween.move(sides[i], startPositions[i], animationTime)
                    .setEase(LeanTweenType.easeOutCirc)
                    .setUseEstimatedTime(true)
                    .setOnComplete(FinishExitAnimation);
            }
        }

        protected override void FinishEntryAnimation()
        {

            animationsInProgress--;
            if (debug)
            {
                Debug.Log("Animations in progress: "+animationsInProgress);
            }
            // Unlike the sequence animation there is no clamp here, so the counter has to be
            // balanced by exactly one completion per tween started.
            if (animationsInProgress == 0)
            {
                base.FinishEntryAnimation();
            }

        }

        protected override void FinishExitAnimation()
        {
            animationsInProgress--;
            if (animationsInProgress == 0)
            {
                base.FinishExitAnimation();
            }

        }
    }
}
