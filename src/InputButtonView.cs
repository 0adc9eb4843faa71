// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
namespace Draterex
{
    using UnityEngine;
	using uFrame.Attributes;
	using System;
	using uFrame.IOC;
	using UniRx;
    using uFrame.MVVM;
    using uFrame.Serialization;
	
	/// <summary>
	/// The hidden inspector fields _Active and _Value seed a view model that the view creates
	/// itself.
	/// </summary>
	public class InputButtonViewBase : ViewBase
	{
		
			[UnityEngine.HideInInspector]
			[UFGroup("View Model Properties")]
			[SerializeField]
			public System.Boolean _Active;
		
			[UnityEngine.HideInInspector]
			[UFGroup("View Model Properties")]
			[SerializeField]
			public System.Single _Value;
					
        /// <summary>
        /// Gets the default identifier string for this component
        /// </summary>
		public override string DefaultIdentifier
		{
			get { return base.DefaultIdentifier; }
		}

        public override System.Type ViewModelType
		{
			get { return typeof(InputButtonViewModel); }
		}

		public InputButtonViewModel InputButton
		{
		    	get
            	{
					return (InputButtonViewModel)ViewModelObject;
		    	}
		}
		
		/// <summary>
		/// Copies the serialized inspector values into a newly created model. The cast throws if
		/// the model is not an InputButtonViewModel.
		/// </summary>
		protected override void InitializeViewModel (ViewModel model)
		{
			base.InitializeViewModel (model);
			InputButtonViewModel concreteModel = (InputButtonViewModel)model;
			concreteModel.Active = _Active;
			concreteModel.Value = _Value;
		}
		
		/// <summary>
		/// Binds this instance.
		/// </summary>
		public override void Bind ()
		{
			base.Bind ();
		}
	}  
	
	/// <summary>
	/// Awake hooks pointer down and pointer up on this EventTrigger, so the component is required.
	/// </summary>
	[RequireComponent(typeof(UnityEngine.EventSystems.EventTrigger))]
	public class InputButtonView : InputButtonViewBase {
			
			[uFrame.IOC.Inject]
			[HideInInspector]
			public InputService InputService;
        private UnityEngine.EventSystems.EventTrigger trigger;
        /// <summary>
        /// Owner keeps apart buttons that share an identifier but belong to different players.
        /// </summary>
        public String owner = "Player1";

        /// <summary>
        /// Each Awake adds one listener per event type, so one press calls ButtonDown once and one
        /// release calls ButtonUp once.
        /// </summary>
        private void Awake()
        {
            trigger = GetComponent<UnityEngine.EventSystems.EventTrigger>();
            AddTriggerEvent(UnityEngine.EventSystems.EventTriggerType.PointerDown, ButtonDown);
            AddTriggerEvent(UnityEngine.EventSystems.EventTriggerType.PointerUp, ButtonUp);
        }

        private delegate void TriggerFunction();

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            WaitForService();
        }

        /// <summary>
        /// Polls every 0.1 s until injection fills InputService. It then adopts the button model
        /// keyed by this view's Identifier and owner.
        /// </summary>
        public void WaitForService()
        {
            if (InputService == null)
            {
                Invoke("WaitForService", 0.1f);
                return;
            }
            ViewModelObject = InputService.GetInputButton(Identifier,owner);
        }

        void AddTriggerEvent(UnityEngine.EventSystems.EventTriggerType triggerType, TriggerFunction function)
        {
            // Without an EventTrigger no listener is attached and the button never reports
            // presses.
            if (trigger == null)
            {
                return;
            }

            // Reuses an existing entry of the same type, so callbacks already set in the inspector
            // keep running alongside ButtonDown or ButtonUp.
            UnityEngine.EventSystems.EventTrigger.Entry eventTrigger = trigger.triggers.Find(trig => trig.eventID == triggerType);
            if (eventTrigger != null)
            {
                // Already a trigger of this type
                eventTrigger.callback.AddListener((eventData) => function());
            }
            else
            {
                // No trigger of this type
                eventTrigger = new UnityEngine.EventSystems.EventTrigger.Entry();
                eventTrigger.eventID = triggerType;
                eventTrigger.callback.AddListener((eventData) => function());
                trigger.triggers.Add(eventTrigger);
            }
        }

        /// <summary>
        /// Press sets Active to true and release sets it to false. Value is never written by this
        /// view.
        /// </summary>
        public void ButtonDown()
        {
            InputButton.Active = true;
        }

        void ButtonUp()
        {
            InputButton.Active = false;
        }
    }
}
