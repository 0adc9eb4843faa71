/*
 * Plays button sounds through MasterAudio from pointer events. Awake registers four handlers on
 * the required EventTrigger, adding to an existing entry for an event type instead of creating a
 * second one. A press plays the down sound and sets pressed, and a release plays the up sound and
 * clears it. Leaving or re-entering mid-press replays the up or down sound without clearing
 * pressed.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;

[RequireComponent(typeof(EventTrigger))]
public class ButtonSound : MonoBehaviour
{
	private EventTrigger trigger;
	private bool pressed = false;

	public bool dontAddTrigger = false;

	private delegate void TriggerFunction();

	void Awake()
	{
		// With dontAddTrigger set, trigger stays null and no handlers are registered here.
		if (dontAddTrigger) return;

		trigger = GetComponent<EventTrigger>();

		// Add pointer down trigger
		AddTriggerEvent(EventTriggerType.PointerDown, new TriggerFunction(ButtonDown));
		AddTriggerEvent(EventTriggerType.PointerUp, new TriggerFunction(ButtonUp));
		AddTriggerEvent(EventTriggerType.PointerEnter, new TriggerFunction(ButtonEnter));
		AddTriggerEvent(EventTriggerType.PointerExit, new TriggerFunction(ButtonExit));
	}

	// Adds trigger event as necessary
	private void AddTriggerEvent(EventTriggerType triggerType, TriggerFunction function)
	{
		if (trigger == null) return;

		// In case there is already a trigger for this event
		EventTrigger.Entry entry = trigger.triggers.Find(trig => trig.eventID == triggerType);

		if (entry != null)
		{
			entry.callback.AddListener((eventData) =>
			{
				function();
			});
		}
		else
		{
			entry = new EventTrigger.Entry();
			entry.eventID = triggerType;
			entry.callback.AddListener((eventData) =>
			{
				function();
			});
			trigger.triggers.Add(entry);
		}
	}

	// Plays down sound
	public void ButtonDown()
	{
		DownSound();
		pressed = true;
	}

	// Plays up sound
	void ButtonUp()
	{
		if (pressed)
		{
			UpSound();
			pressed = false;
		}
	}

	public void ButtonExit()
	{
		// pressed stays set here, so re-entering replays the down sound and a later release still
		// plays the up sound.
		if (pressed)
		{
			UpSound();
		}
	}

	public void ButtonEnter()
	{
		if (pressed)
		{
			DownSound();
		}
	}

	[ContextMenu("ButtonUp")]
	private void UpSound()
	{
		MasterAudio.PlaySound("ButtonUp");
	}

	[ContextMenu("ButtonDown")]
	private void DownSound()
	{
		MasterAudio.PlaySound("ButtonDown");
	}
}
