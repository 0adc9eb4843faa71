/*
 * A Unity view for the menu manager that seeds its MenuManagerViewModel from inspector fields,
 * subscribes to its collections and properties, and forwards commands to it. InitializeViewModel
 * copies the four hidden inspector values onto the new view model. Bind then wires the Menus and
 * MenuStack collections and the MenuActive and MenuFocus properties to handlers, each gated by its
 * own _Bind toggle. The handlers are empty virtual methods, so any reaction has to come from an
 * override. The Execute methods push commands onto the view model's signals, stamping Sender with
 * the bound view model.
 */
using Draterex;
using System;
using System.Xml.Serialization;
using UniRx;
using UnityEngine.Events;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.Kernel.Serialization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using uFrame.MVVM.ItemsControl;

namespace Draterex {
	public class MenuManagerViewBase : uFrame.MVVM.ViewBase {

		[HideInInspector][UFGroup("View Model Properties")][UnityEngine.SerializeField]
		public bool _MenuActive;

		/// <summary>
		/// Holds a view, not a view model; InitializeViewModel turns it into MenuFocus by fetching
		/// that view's view model.
		/// </summary>
		[HideInInspector][UFGroup("View Model Properties")][UnityEngine.SerializeField]
		public uFrame.MVVM.ViewBase _MenuFocus;

		[HideInInspector][UFGroup("View Model Properties")][UnityEngine.SerializeField]
		public bool _TransitionInProgress;

		[HideInInspector][UFGroup("View Model Properties")][UnityEngine.SerializeField]
		public string _CurrentScene;

		/// <summary>
		/// FormerlySerializedAs lets Unity load a value saved under the name in the attribute into
		/// this field; the flag is passed as the only-when-changed switch of the MenuActive
		/// binding.
		/// </summary>
		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_MenuActiveonlyWhenChanged")]
		[HideInInspector][UFGroup("MenuActive")][UnityEngine.SerializeField]
		protected bool _MenuActiveOnlyWhenChanged;

		[UnityEngine.Serialization.FormerlySerializedAsAttribute("_MenuFocusonlyWhenChanged")]
		[HideInInspector][UFGroup("MenuFocus")][UnityEngine.SerializeField]
		protected bool _MenuFocusOnlyWhenChanged;

		/// <summary>
		/// Each _Bind toggle defaults to true; setting one to false skips that subscription in
		/// Bind, so the matching handler is not hooked up.
		/// </summary>
		[HideInInspector][UFToggleGroup("Menus")]
		public bool _BindMenus = true;

		[HideInInspector][UFToggleGroup("MenuStack")]
		public bool _BindMenuStack = true;

		[HideInInspector][UFToggleGroup("MenuActive")]
		public bool _BindMenuActive = true;

		[HideInInspector][UFToggleGroup("MenuFocus")]
		public bool _BindMenuFocus = true;

		public override string DefaultIdentifier { 
			get {
				return "MenuManager";
			}
		}

		public override System.Type ViewModelType {
			get {
				return typeof(Draterex.MenuManagerViewModel);
			}
		}

		public MenuManagerViewModel MenuManager {
			get {
				// The explicit cast throws InvalidCastException if ViewModelObject is some other
				// view model type, and yields null when ViewModelObject is null.
				return (MenuManagerViewModel)this.ViewModelObject;
			}
		}

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model) {
			base.InitializeViewModel (model);
			var vmodel = (MenuManagerViewModel)model;
			vmodel.MenuActive = this._MenuActive;
			// A null _MenuFocus gives null; otherwise the fetched view model is cast with as, so a
			// view whose model is not a SubMenuViewModel also gives null rather than throwing.
			vmodel.MenuFocus = this._MenuFocus == null ? default(SubMenuViewModel) : uFrame.MVVM.Services.ViewService.FetchViewModel(this._MenuFocus) as SubMenuViewModel;
			vmodel.TransitionInProgress = this._TransitionInProgress;
			vmodel.CurrentScene = this._CurrentScene;
		}

		/// <summary>
		/// Every binding below reads its collection or property through MenuManager, so the view
		/// model must already be set when this runs.
		/// </summary>
		public override void Bind() {
			base.Bind ();
			if (_BindMenus) {
				ViewBindings.BindCollection(this, MenuManager.Menus, MenusOnAdd, MenusOnRemove);
			}
			if (_BindMenuStack) {
				ViewBindings.BindCollection(this, MenuManager.MenuStack, MenuStackOnAdd, MenuStackOnRemove);
			}
			if (_BindMenuActive) {
				// _MenuActiveOnlyWhenChanged is handed to the binding as its only-when-changed
				// argument; MenuFocus uses its own flag the same way.
				ViewBindings.BindProperty(this, MenuManager.MenuActiveProperty, MenuActiveChanged, this._MenuActiveOnlyWhenChanged);
			}
			if (_BindMenuFocus) {
				ViewBindings.BindProperty(this, MenuManager.MenuFocusProperty, MenuFocusChanged, this._MenuFocusOnlyWhenChanged);
			}
		}

		/// <summary>
		/// Empty hook, called for each item added to Menus once _BindMenus has wired the
		/// collection; the remove and MenuStack hooks below follow the same pattern.
		/// </summary>
		public virtual void MenusOnAdd(SubMenuViewModel arg1) {
		}

		public virtual void MenusOnRemove(SubMenuViewModel arg1) {
		}

		public virtual void MenuStackOnAdd(SubMenuViewModel arg1) {
		}

		public virtual void MenuStackOnRemove(SubMenuViewModel arg1) {
		}

		public virtual void MenuActiveChanged(bool arg1) {
		}

		public virtual void MenuFocusChanged(SubMenuViewModel arg1) {
		}

		/// <summary>
		/// Builds a fresh command with Sender set to the bound view model and publishes it on
		/// CloseCurrentMenu.
		/// </summary>
		public virtual void ExecuteCloseCurrentMenu() {
			MenuManager.CloseCurrentMenu.OnNext(new CloseCurrentMenuCommand(){ Sender=this.MenuManager} );
		}

		/// <summary>
		/// The overloads taking a command overwrite whatever Sender it carried with this view's
		/// MenuManager before publishing it, so callers need not set Sender themselves.
		/// </summary>
		public virtual void ExecuteTransitionSimul(TransitionSimulCommand command) {
			command.Sender = this.MenuManager;
			MenuManager.TransitionSimul.OnNext(command);
		}

		public virtual void ExecuteCloseCurrentMenu(CloseCurrentMenuCommand command) {
			command.Sender = this.MenuManager;
			MenuManager.CloseCurrentMenu.OnNext(command);
		}

		public virtual void ExecuteTransitionAdd(TransitionAddCommand command) {
			command.Sender = this.MenuManager;
			MenuManager.TransitionAdd.OnNext(command);
		}

		public virtual void ExecuteDisableMenu(DisableMenuCommand command) {
			command.Sender = this.MenuManager;
			MenuManager.DisableMenu.OnNext(command);
		}

		public virtual void ExecuteAddMenuStack(AddMenuStackCommand command) {
			command.Sender = this.MenuManager;
			MenuManager.AddMenuStack.OnNext(command);
		}

		public virtual void ExecuteTransitionPopup(TransitionPopupCommand command) {
			command.Sender = this.MenuManager;
			MenuManager.TransitionPopup.OnNext(command);
		}

		/// <summary>
		/// The string and enum overloads wrap arg as the command's Argument; for example,
		/// ExecuteTransitionAdd("x") publishes a TransitionAddCommand with Argument "x" and Sender
		/// MenuManager.
		/// </summary>
		public virtual void ExecuteTransitionSimul(string arg) {
			MenuManager.TransitionSimul.OnNext(new TransitionSimulCommand(){ Sender=this.MenuManager, Argument=arg } );
		}

		public virtual void ExecuteTransitionAdd(string arg) {
			MenuManager.TransitionAdd.OnNext(new TransitionAddCommand(){ Sender=this.MenuManager, Argument=arg } );
		}

		public virtual void ExecuteDisableMenu(MenuDisableType arg) {
			MenuManager.DisableMenu.OnNext(new DisableMenuCommand(){ Sender=this.MenuManager, Argument=arg } );
		}

		public virtual void ExecuteTransitionPopup(string arg) {
			MenuManager.TransitionPopup.OnNext(new TransitionPopupCommand(){ Sender=this.MenuManager, Argument=arg } );
		}
	}
}
