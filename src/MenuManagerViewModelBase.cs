/*
 * Holds the menu manager's observable state and command signals: the menu active, focus and
 * transition flags, the current scene name, and collections of sub-menus, the menu stack and
 * shared elements. Bind must run first, because it creates every signal and observable property,
 * and until then the backing fields are null. The Execute methods wrap their argument in a command
 * object and push it through the matching signal, whose subscribers carry out the work. Read and
 * Write always move the two boolean flags, and move the view-model-valued members only on deep
 * serialization. FillCommands and FillProperties expose these same members by name for binding.
 */
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Draterex;
namespace Draterex
{
	public class MenuManagerViewModelBase : ViewModel
	{
		
        /// <summary>
        /// Each P&lt;T&gt; field is an observable property created in Bind with the name of its
        /// plain accessor, and plain accessors such as MenuActive read and write its Value.
        /// </summary>
        private uFrame.MVVM.P<bool> _MenuActiveProperty;
		
        private uFrame.MVVM.P<SubMenuViewModel> _MenuFocusProperty;
		
        private uFrame.MVVM.P<bool> _TransitionInProgressProperty;
		
        private uFrame.MVVM.P<string> _CurrentSceneProperty;
		
        /// <summary>
        /// Menus and MenuStack share the SubMenuViewModel element type. Read clears both before
        /// refilling them, so deserialized contents replace the old entries instead of being
        /// appended.
        /// </summary>
        private uFrame.MVVM.ModelCollection<SubMenuViewModel> _Menus;
		
        private uFrame.MVVM.ModelCollection<SubMenuViewModel> _MenuStack;
		
        private uFrame.MVVM.ModelCollection<SharedElementViewModel> _SharedElements;
		
        /// <summary>
        /// Each signal field carries one command type, and calling OnNext on it is how the Execute
        /// methods deliver work to subscribers.
        /// </summary>
        private uFrame.MVVM.Signal<TransitionSimulCommand> _TransitionSimul;
		
        private uFrame.MVVM.Signal<CloseCurrentMenuCommand> _CloseCurrentMenu;
		
        private uFrame.MVVM.Signal<TransitionAddCommand> _TransitionAdd;
		
        private uFrame.MVVM.Signal<DisableMenuCommand> _DisableMenu;
		
        private uFrame.MVVM.Signal<AddMenuStackCommand> _AddMenuStack;
		
        private uFrame.MVVM.Signal<TransitionPopupCommand> _TransitionPopup;
		
		public MenuManagerViewModelBase(IEventAggregator aggregator) : 
				base(aggregator)
		{
		}

        public virtual P<bool> MenuActiveProperty
		{
			get
			{
				return _MenuActiveProperty;
			}
			set
			{
				_MenuActiveProperty = value;
			}
		}

        public virtual P<SubMenuViewModel> MenuFocusProperty
		{
			get
			{
				return _MenuFocusProperty;
			}
			set
			{
				_MenuFocusProperty = value;
			}
		}

        public virtual P<bool> TransitionInProgressProperty
		{
			get
			{
				return _TransitionInProgressProperty;
			}
			set
			{
				_TransitionInProgressProperty = value;
			}
		}

        public virtual P<string> CurrentSceneProperty
		{
			get
			{
				return _CurrentSceneProperty;
			}
			set
			{
				_CurrentSceneProperty = value;
			}
		}

		/// <summary>
		/// Reading or writing MenuActive before Bind throws NullReferenceException because
		/// MenuActiveProperty is still null, and the other three value accessors follow the same
		/// rule.
		/// </summary>
		public virtual bool MenuActive
		{
			get
			{
				return MenuActiveProperty.Value;
			}
			set
			{
				MenuActiveProperty.Value = value;
			}
		}
		
		public virtual SubMenuViewModel MenuFocus
		{
			get
			{
				return MenuFocusProperty.Value;
			}
			set
			{
				MenuFocusProperty.Value = value;
			}
		}
		
		public virtual bool TransitionInProgress
		{
			get
			{
				return TransitionInProgressProperty.Value;
			}
			set
			{
				TransitionInProgressProperty.Value = value;
			}
		}
		
		public virtual string CurrentScene
		{
			get
			{
				return CurrentSceneProperty.Value;
			}
			set
			{
				CurrentSceneProperty.Value = value;
			}
		}

        public virtual ModelCollection<SubMenuViewModel> Menus
		{
			get
			{
				return _Menus;
			}
			set
			{
				_Menus = value;
			}
		}

        public virtual ModelCollection<SubMenuViewModel> MenuStack
		{
			get
			{
				return _MenuStack;
			}
			set
			{
				_MenuStack = value;
			}
		}

        public virtual ModelCollection<SharedElementViewModel> SharedElements
		{
			get
			{
				return _SharedElements;
			}
			set
			{
				_SharedElements = value;
			}
		}

        public virtual Signal<TransitionSimulCommand> TransitionSimul
		{
			get
			{
				return _TransitionSimul;
			}
			set
			{
				_TransitionSimul = value;
			}
		}

        public virtual Signal<CloseCurrentMenuCommand> CloseCurrentMenu
		{
			get
			{
				return _CloseCurrentMenu;
			}
			set
			{
				_CloseCurrentMenu = value;
			}
		}

        public virtual Signal<TransitionAddCommand> TransitionAdd
		{
			get
			{
				return _TransitionAdd;
			}
			set
			{
				_TransitionAdd = value;
			}
		}

        public virtual Signal<DisableMenuCommand> DisableMenu
		{
			get
			{
				return _DisableMenu;
			}
			set
			{
				_DisableMenu = value;
			}
		}

        public virtual Signal<AddMenuStackCommand> AddMenuStack
		{
			get
			{
				return _AddMenuStack;
			}
			set
			{
				_AddMenuStack = value;
			}
		}

        public virtual Signal<TransitionPopupCommand> TransitionPopup
		{
			get
			{
				return _TransitionPopup;
			}
			set
			{
				_TransitionPopup = value;
			}
		}

        /// <summary>
        /// base.Bind runs first. The signals are then built with this model as owner, and each
        /// property and collection is given a name equal to the key that Read and Write use for it.
        /// </summary>
        public override void Bind() 
        {
            base.Bind();
			this.TransitionSimul = new Signal<TransitionSimulCommand>(this);
			this.CloseCurrentMenu = new Signal<CloseCurrentMenuCommand>(this);
			this.TransitionAdd = new Signal<TransitionAddCommand>(this);
			this.DisableMenu = new Signal<DisableMenuCommand>(this);
			this.AddMenuStack = new Signal<AddMenuStackCommand>(this);
			this.TransitionPopup = new Signal<TransitionPopupCommand>(this);
			this._MenuActiveProperty = new P<bool>(this, "MenuActive");
			this._MenuFocusProperty = new P<SubMenuViewModel>(this, "MenuFocus");
			this._TransitionInProgressProperty = new P<bool>(this, "TransitionInProgress");
			this._CurrentSceneProperty = new P<string>(this, "CurrentScene");
			this._Menus = new ModelCollection<SubMenuViewModel>(this, "Menus");
			this._MenuStack = new ModelCollection<SubMenuViewModel>(this, "MenuStack");
			this._SharedElements = new ModelCollection<SharedElementViewModel>(this, "SharedElements");
        }
	
 	    /// <summary>
 	    /// Wraps the string in a TransitionSimulCommand and only publishes it, so the effect
 	    /// depends entirely on the subscribers of TransitionSimul.
 	    /// </summary>
 	    public virtual void ExecuteTransitionSimul(string argument)
	    {
	        this.TransitionSimul.OnNext(new TransitionSimulCommand()
	        {
	             Argument = argument,
	        });
	    }
	
 	    /// <summary>
 	    /// Publishes a fresh CloseCurrentMenuCommand with no payload. It is the only command here
 	    /// registered with parameter type void.
 	    /// </summary>
 	    public virtual void ExecuteCloseCurrentMenu()
	    {
	        this.CloseCurrentMenu.OnNext(new CloseCurrentMenuCommand());
	    }
	
 	    public virtual void ExecuteTransitionAdd(string argument)
	    {
	        this.TransitionAdd.OnNext(new TransitionAddCommand()
	        {
	             Argument = argument,
	        });
	    }
	
 	    /// <summary>
 	    /// The MenuDisableType value travels unchanged as the command's Argument.
 	    /// </summary>
 	    public virtual void ExecuteDisableMenu(MenuDisableType argument)
	    {
	        this.DisableMenu.OnNext(new DisableMenuCommand()
	        {
	             Argument = argument,
	        });
	    }
	
 	    public virtual void ExecuteTransitionPopup(string argument)
	    {
	        this.TransitionPopup.OnNext(new TransitionPopupCommand()
	        {
	             Argument = argument,
	        });
	    }
	
 	    /// <summary>
 	    /// Unlike the other Execute methods, this takes an already built AddMenuStackCommand and
 	    /// forwards that same instance, so any fields the caller set reach subscribers as they are.
 	    /// </summary>
 	    public virtual void Execute(AddMenuStackCommand argument)
	    {
	        this.AddMenuStack.OnNext(argument);
	    }
	
		/// <summary>
		/// Read must mirror Write key for key and inside the same DeepSerialize branches.
		/// CurrentScene is neither written nor read, so after loading it keeps whatever value it
		/// had before.
		/// </summary>
		public override void Read(ISerializerStream stream)
		{
            base.Read(stream);
			this.MenuActive = stream.DeserializeBool("MenuActive");
			// MenuFocus and the three collections hold view models, so they are restored only from
			// a deep stream, and a shallow read leaves their current contents untouched.
			if (stream.DeepSerialize) {
				this.MenuFocus = stream.DeserializeObject<SubMenuViewModel>("MenuFocus");
			}
			this.TransitionInProgress = stream.DeserializeBool("TransitionInProgress");
			if (stream.DeepSerialize) {
				// Clearing first means that a deep read of an empty array leaves Menus empty
				// instead of keeping the old entries.
				this.Menus.Clear();
				this.Menus.AddRange(stream.DeserializeObjectArray<SubMenuViewModel>("Menus"));
			}
			if (stream.DeepSerialize) {
				this.MenuStack.Clear();
				this.MenuStack.AddRange(stream.DeserializeObjectArray<SubMenuViewModel>("MenuStack"));
			}
			if (stream.DeepSerialize) {
				this.SharedElements.Clear();
				this.SharedElements.AddRange(stream.DeserializeObjectArray<SharedElementViewModel>("SharedElements"));
			}
		}
		
		/// <summary>
		/// MenuActive and TransitionInProgress are written to every stream, while view model
		/// references and collections go out only when DeepSerialize is set, matching the branches
		/// in Read.
		/// </summary>
		public override void Write(ISerializerStream stream)
		{
            base.Write(stream);
			stream.SerializeBool("MenuActive", this.MenuActive);
			if (stream.DeepSerialize) {
				stream.SerializeObject("MenuFocus", this.MenuFocus);
			}
			stream.SerializeBool("TransitionInProgress", this.TransitionInProgress);
			if (stream.DeepSerialize) {
				stream.SerializeArray<SubMenuViewModel>("Menus", this.Menus);
			}
			if (stream.DeepSerialize) {
				stream.SerializeArray<SubMenuViewModel>("MenuStack", this.MenuStack);
			}
			if (stream.DeepSerialize) {
				stream.SerializeArray<SharedElementViewModel>("SharedElements", this.SharedElements);
			}
		}
		
		protected override void FillCommands(System.Collections.Generic.List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
			// ParameterType tells bindings what argument each command takes: a string for the
			// three transition commands, MenuDisableType for DisableMenu, the whole command for
			// AddMenuStack, and none for CloseCurrentMenu.
			list.Add(new ViewModelCommandInfo("TransitionSimul", this.TransitionSimul) {ParameterType = typeof (string)});
			list.Add(new ViewModelCommandInfo("CloseCurrentMenu", this.CloseCurrentMenu) {ParameterType = typeof (void)});
			list.Add(new ViewModelCommandInfo("TransitionAdd", this.TransitionAdd) {ParameterType = typeof (string)});
			list.Add(new ViewModelCommandInfo("DisableMenu", this.DisableMenu) {ParameterType = typeof (MenuDisableType)});
			list.Add(new ViewModelCommandInfo("AddMenuStack", this.AddMenuStack) {ParameterType = typeof (AddMenuStackCommand)});
			list.Add(new ViewModelCommandInfo("TransitionPopup", this.TransitionPopup) {ParameterType = typeof (string)});
		}
		
		protected override void FillProperties(System.Collections.Generic.List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			// The first boolean is true exactly for members holding view models, and the second is
			// true exactly for the three collections. CurrentScene is listed here even though
			// serialization skips it.
			list.Add(new ViewModelPropertyInfo(this._MenuActiveProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._MenuFocusProperty, true, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._TransitionInProgressProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._CurrentSceneProperty, false, false, false, false));
			list.Add(new ViewModelPropertyInfo(this._Menus, true, true, false, false));
			list.Add(new ViewModelPropertyInfo(this._MenuStack, true, true, false, false));
			list.Add(new ViewModelPropertyInfo(this._SharedElements, true, true, false, false));
		}
	}
}
