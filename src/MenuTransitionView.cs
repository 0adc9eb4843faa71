/*
 * Turns a pointer click on the object's EventTrigger into a menu transition command: an
 * ActivateTransitionCommand carrying the inspector's transitionType, or, when sceneTransition is
 * set, an ActivateSceneTransitionCommand whose sender is this view's MenuTransition model. Awake
 * registers the click listener. The parameterless ExecuteActivateSceneTransition is blocked
 * whenever an EventTrigger was found, so on such objects scene transitions start only through the
 * click path, which uses the overload taking a command.
 */
using Draterex;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using uFrame.Kernel;

namespace Draterex
{
    [RequireComponent(typeof(EventTrigger))]
    public class MenuTransitionView : MenuTransitionViewBase
    {
        public bool sceneTransition;
        private SubMenuView parentSubMenu;

        private SubMenuViewModel _parentSubMenuVM;
        private GameCoreViewModel _gameCore;
        public MenuTransitionType transitionType;
        private EventTrigger trigger;

        private bool checkSelf;

        private delegate void TriggerFunction();
        void Awake()
        {
            trigger = GetComponent<EventTrigger>();
            // Recorded once here and read only by ExecuteActivateSceneTransition.
            checkSelf = trigger != null;
            AddTriggerEvent(EventTriggerType.PointerClick, ButtonPressed);
        }

        /// <summary>
        /// Appends a listener to the trigger's existing entry for this event type, or creates and
        /// registers the entry if there is none; each call adds one more listener, so registering
        /// twice runs the function twice per event.
        /// </summary>
        void AddTriggerEvent(EventTriggerType triggerType, TriggerFunction function)
        {
            if (trigger == null)
                return;
            
            var triggerEntry = trigger.triggers.Find(trig => trig.eventID == triggerType);
            if (triggerEntry != null)
            {
                triggerEntry.callback.AddListener(eventData =>
                {
                    function();
                });
            }
            else
            {
                triggerEntry = new EventTrigger.Entry { eventID = triggerType };
                triggerEntry.callback.AddListener(eventData =>
                {
                    function();
                });
                trigger.triggers.Add(triggerEntry);
            }
        }


        protected override void OnEnable()
        {
            base.OnEnable();
            StartCoroutine("SetInitiation");
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Stops SetInitiation and any other coroutine this behaviour started.
            StopAllCoroutines();
        }

        IEnumerator SetInitiation()
        {
            yield return new WaitForSeconds(0.1f);
        }

        void ButtonPressed()
        {
            if (!sceneTransition)
                ExecuteActivateTransition(new ActivateTransitionCommand() {TransitionType = this.transitionType});
            else
            {
                ExecuteActivateSceneTransition(new ActivateSceneTransitionCommand() { Sender = MenuTransition});
            }

        }
 


        void AddTransition()
        {
            if (parentSubMenu.SubMenu == null)
                Invoke("AddTransition", 0.1f);
            else
            {
                parentSubMenu.SubMenu.Transitions.Add(MenuTransition);
            }

        }

        public void ActivateTransition()
        {
        }

        public override void ExecuteActivateSceneTransition()
        {
            if (checkSelf)
                return;

            base.ExecuteActivateSceneTransition();
        }

        public void ResetGame()
        {
            if (_gameCore != null)
            {
            }
            else
                Debug.Log("no gamecore found");
        }

        public void QuitGame()
        {
           
            // Application.Quit has no effect in the editor; it only closes a built player.
            Application.Quit();
        }
    }
}
