/*
 * Declares the view-models of a menu system: menu items that animate between a start and an end
 * position, sub-menus driven by a state machine, pause and settings sub-menus, settings pages, and
 * transitions that name a target. Each Base class keeps its members in private fields that Bind
 * fills, and its plain subclass only forwards the event aggregator to the constructor. Commands
 * are signals. Each Execute method pushes a new empty command, or the one it is given, into its
 * signal, and only the sub-menu's Bind (inherited by the pause and settings menus) feeds three
 * signals into its state machine. Read and Write store each value under a string key: a state is
 * saved by its Name and restored with SetState, and collections are handled only when the stream
 * asks for deep serialization. FillCommands and FillProperties call base first, so each subclass
 * appends to its parent's entries.
 */
using System;
using System.Collections.Generic;
using Invert.StateMachine;
using uFrame.Kernel;
using UniRx;
using uFrame.MVVM;
using UnityEngine;
using Draterex;
namespace Draterex
{
	/// <summary>
	/// Holds one menu item's animation data (where it starts and ends, whether it is animated and a
	/// tween type kept as text) plus a state machine whose current state is read and set through
	/// MenuItemState.
	/// </summary>
	public class MenuItemViewModelBase : ViewModel
    {
		
		/// <summary>
		/// State machine for the item; Bind creates it under the name MenuItemState, which is also
		/// the key that Read and Write use for its current state.
		/// </summary>
		private MenuItemStateMachine _MenuItemStateProperty;

		/// <summary>
		/// Backing field for the start position; like the other fields here, nothing in this class
		/// assigns it except Bind and the public setter.
		/// </summary>
		private P<Vector3> _StartPositionProperty;
		
		private P<Vector3> _EndPositionProperty;
		
		private P<bool> _AnimatedProperty;
		
		private P<string> _TweenTypeProperty;

		/// <summary>
		/// Command signals; Bind creates them and the Execute methods push commands into them, but
		/// nothing in this class subscribes to them.
		/// </summary>
		private Signal<AnimateInCommand> _AnimateIn;

		private Signal<AnimateOutCommand> _AnimateOut;

		private Signal<FinishAnimatingCommand> _FinishAnimating;
        /// <summary>
        /// Only forwards the aggregator; the properties and signals are created in Bind, not here.
        /// </summary>
        public MenuItemViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        /// <summary>
        /// Exposes the state machine object itself, while MenuItemState below exposes only its
        /// current state.
        /// </summary>
        public virtual MenuItemStateMachine MenuItemStateProperty
        {
            get
            {
                return _MenuItemStateProperty;
            }
            set
            {
                _MenuItemStateProperty = value;;
            }
        }
        
        /// <summary>
        /// Goes through the virtual MenuItemStateProperty, so an override of that property changes
        /// which machine this reads and sets.
        /// </summary>
        public virtual Invert.StateMachine.State MenuItemState
        {
            get
            {
				return MenuItemStateProperty.Value;
            }
            set
            {
				MenuItemStateProperty.Value = value;
            }
        }
        
        public virtual P<Vector3> StartPositionProperty
        {
            get
            {
                return _StartPositionProperty;
            }
            set
            {
                _StartPositionProperty = value;;
            }
        }
        
        public virtual P<Vector3> EndPositionProperty
        {
            get
            {
                return _EndPositionProperty;
            }
            set
            {
                _EndPositionProperty = value;;
            }
        }
        
        public virtual P<bool> AnimatedProperty
        {
            get
            {
                return _AnimatedProperty;
            }
            set
            {
                _AnimatedProperty = value;;
            }
        }
        
        public virtual P<string> TweenTypeProperty
        {
            get
            {
                return _TweenTypeProperty;
            }
            set
            {
                _TweenTypeProperty = value;;
            }
        }
        
        /// <summary>
        /// StartPosition, EndPosition, Animated and TweenType read and write the Value of the
        /// matching wrapper property, and Read and Write use these, so serialization also follows
        /// any override of the wrapper properties.
        /// </summary>
        public virtual UnityEngine.Vector3 StartPosition
        {
            get
            {
                return StartPositionProperty.Value;
            }
            set
            {
                StartPositionProperty.Value = value;
            }
        }
        
        public virtual UnityEngine.Vector3 EndPosition
        {
            get
            {
                return EndPositionProperty.Value;
            }
            set
            {
                EndPositionProperty.Value = value;
            }
        }
        
        public virtual bool Animated
        {
            get
            {
                return AnimatedProperty.Value;
            }
            set
            {
                AnimatedProperty.Value = value;
            }
        }
        
        public virtual string TweenType
        {
            get
            {
                return TweenTypeProperty.Value;
            }
            set
            {
                TweenTypeProperty.Value = value;
            }
        }

        /// <summary>
        /// The setters allow replacing a signal, but each run of Bind assigns a fresh one.
        /// </summary>
        public virtual Signal<AnimateInCommand> AnimateIn
        {
            get { return _AnimateIn; }
            set { _AnimateIn = value; }
        }

        public virtual Signal<AnimateOutCommand> AnimateOut
        {
            get { return _AnimateOut; }
            set { _AnimateOut = value; }
        }

        public virtual Signal<FinishAnimatingCommand> FinishAnimating
        {
            get { return _FinishAnimating; }
            set { _FinishAnimating = value; }
        }

        /// <summary>
        /// Creates the commands and properties of the view-model.
        /// </summary>
        public override void Bind()
        {
            // Base binding runs first, then this class creates its own members.
            base.Bind();
			// Signals are assigned through the virtual property setters while the property fields
			// below are assigned directly, so an override of AnimateIn's setter sees this call but
			// an override of StartPositionProperty's setter does not.
			AnimateIn  = new Signal<AnimateInCommand>(this);
			AnimateOut  = new Signal<AnimateOutCommand>(this);
			FinishAnimating  = new Signal<FinishAnimatingCommand>(this);
			// The name given to each property is the same string used as its key in Read and
			// Write, for example StartPosition.
			this._StartPositionProperty = new P<Vector3>(this,"StartPosition");
			this._EndPositionProperty = new P<Vector3>(this,"EndPosition");
			this._AnimatedProperty = new P<bool>(this,"Animated");
			this._TweenTypeProperty = new P<string>(this,"TweenType");
			// The machine receives this view-model and the name MenuItemState; Write saves its
			// current state's Name under that same key.
			this._MenuItemStateProperty = new MenuItemStateMachine(this,"MenuItemState");
        }
		/// <summary>
		/// Each Execute method builds a command object with no fields set and pushes it into the
		/// matching signal, so callers never construct the command themselves.
		/// </summary>
		public virtual void ExecuteAnimateIn()
		{
			AnimateIn.OnNext(new AnimateInCommand
			{

			});
		}
		public virtual void ExecuteAnimateOut()
		{
			AnimateOut.OnNext(new AnimateOutCommand
			{

			});
		}
		public virtual void ExecuteFinishAnimating()
		{
			FinishAnimating.OnNext(new FinishAnimatingCommand
			{

			});
		}
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            // Parent data is read first, matching Write, which also writes the parent first.
            base.Read(stream);
            // Setting StartPosition goes through StartPositionProperty, so Bind must have created
            // that property before Read is called.
            this.StartPosition = stream.DeserializeVector3("StartPosition");
			this.EndPosition = stream.DeserializeVector3("EndPosition");
            // The state comes back as a string and is restored with SetState on the field
            // directly; this is the counterpart of Write saving MenuItemState.Name.
            this._MenuItemStateProperty.SetState(stream.DeserializeString("MenuItemState"));
			this.Animated = stream.DeserializeBool("Animated");
			this.TweenType = stream.DeserializeString("TweenType");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeVector3("StartPosition", this.StartPosition);
			stream.SerializeVector3("EndPosition", this.EndPosition);
            // Only the current state's Name is saved: a state whose Name is "Shown" is written as
            // the string "Shown", and Read hands that string back to SetState.
            stream.SerializeString("MenuItemState", this.MenuItemState.Name);
			stream.SerializeBool("Animated", this.Animated);
			stream.SerializeString("TweenType", this.TweenType);
        }
        /// <summary>
        /// Gets a list of each needed command the [MenuItem] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
			// All three commands take no argument, so each is registered with ParameterType
			// typeof(void).
			list.Add(new ViewModelCommandInfo("AnimateIn", AnimateIn) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("AnimateOut", AnimateOut) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("FinishAnimating", FinishAnimating) { ParameterType = typeof(void) });
        }
        /// <summary>
        /// Gets a list of each needed property the [MenuItem] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // Registers the fields, not the virtual properties, so an override of
            // StartPositionProperty is not what gets registered here.
            list.Add(new ViewModelPropertyInfo(this._StartPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._EndPositionProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._MenuItemStateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._AnimatedProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._TweenTypeProperty, false, false, false, false));
        }
	}
    /// <summary>
    /// Concrete menu item view-model; it adds nothing beyond forwarding the aggregator.
    /// </summary>
    public class MenuItemViewModel : MenuItemViewModelBase
    {
        public MenuItemViewModel (IEventAggregator aggregator) :
				base(aggregator) {
        }
	}
	/// <summary>
	/// Base for the sub-menu, pause and settings view-models: a state machine advanced by the open,
	/// close and finish-animation commands, three flags, a collection of transitions, and a command
	/// that carries a caller-supplied argument.
	/// </summary>
	public class SubMenuViewModelBase : ViewModel
    {
		
		/// <summary>
		/// State machine for the sub-menu; the subscriptions in Bind push into its
		/// MenuAnimateOpening, MenuAnimateClosing and MenuAnimateFinished members.
		/// </summary>
		private SubMenuState _StateProperty;

		private P<bool> _SkipAnimationProperty;
		
		private P<bool> _PopUpProperty;
		
		private P<bool> _CanCloseStackProperty;
		
		/// <summary>
		/// Child transition view-models; they are saved and loaded only when the stream is
		/// deep-serializing.
		/// </summary>
		private ModelCollection<MenuTransitionViewModel> _Transitions;

		private Signal<OpenSubMenuCommand> _OpenSubMenu;

		private Signal<CloseSubMenuCommand> _CloseSubMenu;

		private Signal<FinishAnimationCommand> _FinishAnimation;

		/// <summary>
		/// Unlike the other three signals, this one carries a command supplied by the caller, and
		/// Bind does not subscribe to it.
		/// </summary>
		private Signal<AddToMenuManagerCommand> _AddToMenuManager;
        public SubMenuViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public virtual SubMenuState StateProperty
        {
            get
            {
                return _StateProperty;
            }
            set
            {
                _StateProperty = value;;
            }
        }
        
        /// <summary>
        /// Current state of StateProperty; Write saves its Name under the key State.
        /// </summary>
        public virtual Invert.StateMachine.State State
        {
            get
            {
				return StateProperty.Value;
            }
            set
            {
				StateProperty.Value = value;
            }
        }
        
        public virtual P<bool> SkipAnimationProperty
        {
            get
            {
                return _SkipAnimationProperty;
            }
            set
            {
                _SkipAnimationProperty = value;;
            }
        }
        
        public virtual P<bool> PopUpProperty
        {
            get
            {
                return _PopUpProperty;
            }
            set
            {
                _PopUpProperty = value;;
            }
        }
        
        public virtual P<bool> CanCloseStackProperty
        {
            get
            {
                return _CanCloseStackProperty;
            }
            set
            {
                _CanCloseStackProperty = value;;
            }
        }
        
        public virtual bool SkipAnimation
        {
            get
            {
                return SkipAnimationProperty.Value;
            }
            set
            {
                SkipAnimationProperty.Value = value;
            }
        }
        
        public virtual bool PopUp
        {
            get
            {
                return PopUpProperty.Value;
            }
            set
            {
                PopUpProperty.Value = value;
            }
        }
        
        public virtual bool CanCloseStack
        {
            get
            {
                return CanCloseStackProperty.Value;
            }
            set
            {
                CanCloseStackProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The setter swaps the whole collection, and Read refills whichever collection this
        /// property returns at that moment.
        /// </summary>
        public virtual ModelCollection<MenuTransitionViewModel> Transitions
        {
            get
            {
                return _Transitions;
            }
            set
            {
                _Transitions = value;;
            }
        }

        public virtual Signal<OpenSubMenuCommand> OpenSubMenu
        {
            get { return _OpenSubMenu; }
            set { _OpenSubMenu = value; }
        }

        public virtual Signal<CloseSubMenuCommand> CloseSubMenu
        {
            get { return _CloseSubMenu; }
            set { _CloseSubMenu = value; }
        }

        public virtual Signal<FinishAnimationCommand> FinishAnimation
        {
            get { return _FinishAnimation; }
            set { _FinishAnimation = value; }
        }

        public virtual Signal<AddToMenuManagerCommand> AddToMenuManager
        {
            get { return _AddToMenuManager; }
            set { _AddToMenuManager = value; }
        }

        /// <summary>
        /// Creates the commands and properties of the view-model and links the commands to the state machine.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
			// Signals are created before the subscriptions further down, because Subscribe is
			// called on these objects and they must exist by then.
			OpenSubMenu  = new Signal<OpenSubMenuCommand>(this);
			CloseSubMenu  = new Signal<CloseSubMenuCommand>(this);
			FinishAnimation  = new Signal<FinishAnimationCommand>(this);
			AddToMenuManager  = new Signal<AddToMenuManagerCommand>(this);
			this._SkipAnimationProperty = new P<bool>(this,"SkipAnimation");
			this._PopUpProperty = new P<bool>(this,"PopUp");
			this._CanCloseStackProperty = new P<bool>(this,"CanCloseStack");
			this._Transitions = new ModelCollection<MenuTransitionViewModel>(this,"Transitions");
			// The state machine is created last among the members, under the name State, the same
			// key used in Read and Write.
			this._StateProperty = new SubMenuState(this,"State");
			
			// Each command is turned into a true pushed into the matching state machine member.
			// For example, ExecuteCloseSubMenu sends a CloseSubMenuCommand, and the chain ends
			// with true passed to StateProperty.MenuAnimateClosing. The lambdas read StateProperty
			// only when they fire, so they use whichever machine the property returns at that
			// time.
			this.OpenSubMenu.Subscribe(_ =>
				{
					StateProperty.MenuAnimateOpening.OnNext(true);
				});
			this.CloseSubMenu.Subscribe(_ =>
				{
					StateProperty.MenuAnimateClosing.OnNext(true);
				});
			// The command's contents are ignored; only the fact that it fired reaches
			// MenuAnimateFinished.
			this.FinishAnimation.Subscribe(_ =>
				{
					StateProperty.MenuAnimateFinished.OnNext(true);
				});
        }
		/// <summary>
		/// Raising this empty command triggers the subscription from Bind, which drives the state
		/// machine.
		/// </summary>
		public virtual void ExecuteOpenSubMenu()
		{
			OpenSubMenu.OnNext(new OpenSubMenuCommand
			{

			});
		}
		public virtual void ExecuteCloseSubMenu()
		{
			CloseSubMenu.OnNext(new CloseSubMenuCommand
			{

			});
		}
		public virtual void ExecuteFinishAnimation()
		{
			FinishAnimation.OnNext(new FinishAnimationCommand
			{

			});
		}
		/// <summary>
		/// Passes the caller's command through unchanged; unlike the parameterless Execute methods,
		/// it does not create one.
		/// </summary>
		public virtual void Execute(AddToMenuManagerCommand argument)
		{
			AddToMenuManager.OnNext(argument);
		}
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The state is restored by name through SetState before the three flags, in the same
            // order that Write uses.
            this._StateProperty.SetState(stream.DeserializeString("State"));
			this.SkipAnimation = stream.DeserializeBool("SkipAnimation");
			this.PopUp = stream.DeserializeBool("PopUp");
			this.CanCloseStack = stream.DeserializeBool("CanCloseStack");
			// Without deep serialization the collection is left as it is, neither cleared nor
			// refilled.
			if(stream.DeepSerialize)
			{
			    // Clearing first makes the read replace the contents instead of appending, so
			    // reading the same stream twice yields the same items rather than duplicates.
			    Transitions.Clear();
				Transitions.AddRange(stream.DeserializeObjectArray<Draterex.MenuTransitionViewModel>(@"Transitions"));
			}
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("State", State.Name);
			stream.SerializeBool("SkipAnimation", this.SkipAnimation);
			stream.SerializeBool("PopUp", this.PopUp);
			stream.SerializeBool("CanCloseStack", this.CanCloseStack);
			if(stream.DeepSerialize)
			{
				// Guarded by the same DeepSerialize check as Read, so Read only looks for a
				// Transitions entry when Write would have produced one.
				stream.SerializeArray<Draterex.MenuTransitionViewModel>(@"Transitions", Transitions);
			}
        }
        /// <summary>
        /// Gets a list of each needed command the [SubMenu] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
			list.Add(new ViewModelCommandInfo("OpenSubMenu", OpenSubMenu) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("CloseSubMenu", CloseSubMenu) { ParameterType = typeof(void) });
			list.Add(new ViewModelCommandInfo("FinishAnimation", FinishAnimation) { ParameterType = typeof(void) });
			// The only command here with an argument, so its ParameterType is the command type
			// itself, matching Execute(AddToMenuManagerCommand).
			list.Add(new ViewModelCommandInfo("AddToMenuManager", AddToMenuManager) { ParameterType = typeof(AddToMenuManagerCommand) });
        }
        /// <summary>
        /// Gets a list of each needed property the [SubMenu] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._StateProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._SkipAnimationProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._PopUpProperty, false, false, false, false));
            list.Add(new ViewModelPropertyInfo(this._CanCloseStackProperty, false, false, false, false));
            // The collection is registered with its first two flags true, unlike the scalar
            // properties and the state machine.
            list.Add(new ViewModelPropertyInfo(this._Transitions, true, true, false, false));
        }
	}
    /// <summary>
    /// Concrete sub-menu view-model; it adds nothing beyond forwarding the aggregator.
    /// </summary>
    public class SubMenuViewModel : SubMenuViewModelBase
    {
        public SubMenuViewModel (IEventAggregator aggregator) :
				base(aggregator) {
        }
	}
	/// <summary>
	/// Adds no members of its own: every override just calls the base, so a pause menu binds,
	/// serializes and lists its commands and properties exactly as a SubMenuViewModel does.
	/// </summary>
	public class MenuPauseViewModelBase : SubMenuViewModel
    {
		
        public MenuPauseViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public override void Bind()
        {
            base.Bind();
        }
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
        }
        /// <summary>
        /// Gets a list of each needed command the [MenuPause] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        /// <summary>
        /// Gets a list of each needed property the [MenuPause] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
        }
	}
    /// <summary>
    /// Concrete pause-menu view-model that only forwards the aggregator.
    /// </summary>
    public class MenuPauseViewModel : MenuPauseViewModelBase
    {
        public MenuPauseViewModel (IEventAggregator aggregator) :
				base(aggregator) {
        }
	}
	/// <summary>
	/// A sub-menu that also owns a collection of settings pages; every other member comes from
	/// SubMenuViewModel.
	/// </summary>
	public class MenuSettingsViewModelBase : SubMenuViewModel
    {
		
		private ModelCollection<MenuSettingsPageViewModel> _Pages;
        public MenuSettingsViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public virtual ModelCollection<MenuSettingsPageViewModel> Pages
        {
            get
            {
                return _Pages;
            }
            set
            {
                _Pages = value;;
            }
        }

        public override void Bind()
        {
            // Base Bind runs first, so the sub-menu's signals, state machine and subscriptions
            // exist before Pages is created.
            base.Bind();
			this._Pages = new ModelCollection<MenuSettingsPageViewModel>(this,"Pages");
			
        }
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            // Sub-menu data is read before Pages, and Write writes them in the same order.
            base.Read(stream);
			// Pages follows the same rule as Transitions: it is handled only on a deep stream and
			// cleared before the loaded pages are added.
			if(stream.DeepSerialize)
			{
			    Pages.Clear();
				Pages.AddRange(stream.DeserializeObjectArray<Draterex.MenuSettingsPageViewModel>(@"Pages"));
			}
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
			if(stream.DeepSerialize)
			{
				// Written under the key Pages, which Read uses, and only when DeepSerialize is
				// set, as Read expects.
				stream.SerializeArray<Draterex.MenuSettingsPageViewModel>(@"Pages", Pages);
			}
        }
        /// <summary>
        /// Gets a list of each needed command the [MenuSettings] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        /// <summary>
        /// Gets a list of each needed property the [MenuSettings] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            // After base.FillProperties, the list holds the sub-menu's five entries followed by
            // Pages.
            list.Add(new ViewModelPropertyInfo(this._Pages, true, true, false, false));
        }
	}
    /// <summary>
    /// Concrete settings-menu view-model that only forwards the aggregator.
    /// </summary>
    public class MenuSettingsViewModel : MenuSettingsViewModelBase
    {
        public MenuSettingsViewModel (IEventAggregator aggregator) :
				base(aggregator) {
        }
	}
	/// <summary>
	/// One page of settings; its only member is a collection of setting items.
	/// </summary>
	public class MenuSettingsPageViewModelBase : ViewModel
    {
		
		private ModelCollection<SettingItemViewModel> _Settings;
        public MenuSettingsPageViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public virtual ModelCollection<SettingItemViewModel> Settings
        {
            get
            {
                return _Settings;
            }
            set
            {
                _Settings = value;;
            }
        }

        public override void Bind()
        {
            base.Bind();
			this._Settings = new ModelCollection<SettingItemViewModel>(this,"Settings");
			
        }
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
			// Settings are loaded only on a deep stream, and they replace the current items rather
			// than being appended to them.
			if(stream.DeepSerialize)
			{
			    Settings.Clear();
				Settings.AddRange(stream.DeserializeObjectArray<Draterex.SettingItemViewModel>(@"Settings"));
			}
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
			if(stream.DeepSerialize)
			{
				// Mirrors Read: the Settings entry exists in the stream only when DeepSerialize
				// was set while writing.
				stream.SerializeArray<Draterex.SettingItemViewModel>(@"Settings", Settings);
			}
        }
        /// <summary>
        /// Gets a list of each needed command the [MenuSettingsPage] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }
        /// <summary>
        /// Gets a list of each needed property the [MenuSettingsPage] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._Settings, true, true, false, false));
        }
	}
    /// <summary>
    /// Concrete settings page; this is the element type stored in MenuSettingsViewModelBase.Pages.
    /// </summary>
    public class MenuSettingsPageViewModel : MenuSettingsPageViewModelBase
    {
        public MenuSettingsPageViewModel (IEventAggregator aggregator) :
				base(aggregator) {
        }
	}
	/// <summary>
	/// A transition holding a target as a string and two commands; nothing in this class reads
	/// TransitionTarget except serialization.
	/// </summary>
	public class MenuTransitionViewModelBase : ViewModel
    {
		
		private P<string> _TransitionTargetProperty;

		/// <summary>
		/// Carries a command supplied by the caller, raised through
		/// Execute(ActivateTransitionCommand).
		/// </summary>
		private Signal<ActivateTransitionCommand> _ActivateTransition;

		/// <summary>
		/// Parameterless command raised by ExecuteActivateSceneTransition with an empty command.
		/// </summary>
		private Signal<ActivateSceneTransitionCommand> _ActivateSceneTransition;
        public MenuTransitionViewModelBase(IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        public virtual P<string> TransitionTargetProperty
        {
            get
            {
                return _TransitionTargetProperty;
            }
            set
            {
                _TransitionTargetProperty = value;;
            }
        }
        
        public virtual string TransitionTarget
        {
            get
            {
                return TransitionTargetProperty.Value;
            }
            set
            {
                TransitionTargetProperty.Value = value;
            }
        }

        public virtual Signal<ActivateTransitionCommand> ActivateTransition
        {
            get { return _ActivateTransition; }
            set { _ActivateTransition = value; }
        }

        public virtual Signal<ActivateSceneTransitionCommand> ActivateSceneTransition
        {
            get { return _ActivateSceneTransition; }
            set { _ActivateSceneTransition = value; }
        }

        /// <summary>
        /// Creates the commands and properties of the view-model.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
			// As in the other Bind methods, signals go through the property setters while the
			// target goes straight into its field.
			ActivateTransition  = new Signal<ActivateTransitionCommand>(this);
			ActivateSceneTransition  = new Signal<ActivateSceneTransitionCommand>(this);
			this._TransitionTargetProperty = new P<string>(this,"TransitionTarget");
        }
		public virtual void ExecuteActivateSceneTransition()
		{
			ActivateSceneTransition.OnNext(new ActivateSceneTransitionCommand
			{

			});
		}
		public virtual void Execute(ActivateTransitionCommand argument)
		{
			ActivateTransition.OnNext(argument);
		}
        /// <param name="stream">Stream containing the View-Model's serialized data</param>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Only the target is stored; the signals are recreated by Bind and never serialized.
            this.TransitionTarget = stream.DeserializeString("TransitionTarget");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("TransitionTarget", this.TransitionTarget);
        }
        /// <summary>
        /// Gets a list of each needed command the [MenuTransition] needs for databindings.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
			// ActivateTransition is registered with its command type as parameter and
			// ActivateSceneTransition with typeof(void), matching how each one is executed.
			list.Add(new ViewModelCommandInfo("ActivateTransition", ActivateTransition) { ParameterType = typeof(ActivateTransitionCommand) });
			list.Add(new ViewModelCommandInfo("ActivateSceneTransition", ActivateSceneTransition) { ParameterType = typeof(void) });
        }
        /// <summary>
        /// Gets a list of each needed property the [MenuTransition] needs for databindings.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(this._TransitionTargetProperty, false, false, false, false));
        }
	}
    /// <summary>
    /// Concrete transition view-model; this is the element type stored in
    /// SubMenuViewModelBase.Transitions.
    /// </summary>
    public class MenuTransitionViewModel : MenuTransitionViewModelBase
    {
        public MenuTransitionViewModel (IEventAggregator aggregator) :
				base(aggregator) {
        }
	}
}
