/*
 * Subclass of MenuItemViewBase whose overrides, for the item's state changes, its start,
 * animate-in, idle and animate-out states, and its tween type, animated flag and start and end
 * positions, each only call the base method. The view therefore behaves exactly as the base; code
 * added to any override must keep the base call, or the base handling for that case is lost.
 */
using Draterex;
using Invert.StateMachine;
using UnityEngine;

namespace Draterex
{
    public class MenuItemView : MenuItemViewBase
    {
        public override void MenuItemStateChanged(State value)
        {
          
            base.MenuItemStateChanged(value);
        }


        public override void OnMenuItemStart()
        {
            base.OnMenuItemStart();
           
           
        }

        public override void OnMenuItemAnimateIn()
        {
            base.OnMenuItemAnimateIn();
           
        }

        public override void OnMenuItemIdle()
        {
            base.OnMenuItemIdle();
        }

        public override void OnMenuItemAnimateOut()
        {
            base.OnMenuItemAnimateOut();
        }

        public override void TweenTypeChanged(string value)
        {
            base.TweenTypeChanged(value);
        }

        public override void AnimatedChanged(bool value)
        {
            base.AnimatedChanged(value);
        }

        public override void StartPositionChanged(Vector3 value)
        {
            base.StartPositionChanged(value);
        }

        public override void EndPositionChanged(Vector3 value)
        {
            base.EndPositionChanged(value);

        }
    }
}
