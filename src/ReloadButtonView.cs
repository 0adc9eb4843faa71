/*
 * Sends a reload command each time the object's EventTrigger reports a pointer click. Awake looks
 * up the EventTrigger and registers ButtonClick on its PointerClick entry, creating the entry if
 * missing; without an EventTrigger nothing is registered and clicks are ignored.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using uFrame.Kernel;

namespace Draterex
{
    public class ReloadButtonView : ReloadButtonViewBase
    {
        private delegate void TriggerFunction();
        private EventTrigger trigger;
        void Awake()
        {
            trigger = GetComponent<EventTrigger>();
            AddTriggerEvent(EventTriggerType.PointerClick, ButtonClick);
        }

        /// <summary>
        /// Each call adds another listener, so calling it twice for one event type runs the
        /// function twice.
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

        void ButtonClick()
        {
            ExecuteSendReload();
        }
    }
}
