/*
 * Runs the menu stack for the menu manager view model. MenuTransition and SceneTransition events
 * arrive from the event aggregator through subscriptions made at initialization. They become add,
 * replace, close, popup or disable commands that edit MenuStack and MenuFocus. MenuStack holds the
 * open menus with the top at the end, while Menus holds every registered menu and is searched by
 * Identifier. TransitionInProgress acts as a lock: most handlers return at once while it is true,
 * it is set when an animated change starts, and subscriptions on a menu's StateProperty clear it
 * once that menu reaches MenuIdle or MenuPrimed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using UniRx;
using Invert;
using Draterex;
using Invert.StateMachine;

namespace Draterex {
    public class MenuManagerController : MenuManagerControllerBase {
        
        /// <summary>
        /// When true, each step writes its progress to the Unity log; nothing else reads it.
        /// </summary>
        private bool _debug = false;
        
        /// <summary>
        /// Counts the menus popped by the last TransitionSimul that jumped back to a menu already
        /// in the stack; every TransitionSimul call resets it to zero.
        /// </summary>
        private int _transitions = 0;
        
        /// <summary>
        /// Stays true only for the length of TransitionAdd's nested call, so every other
        /// TransitionSimul replaces the top menu instead of closing it in place.
        /// </summary>
        private bool _addMenu = false;
        
        public override void InitializeMenuManager(MenuManagerViewModel viewModel) {
            base.InitializeMenuManager(viewModel);
            // CurrentScene starts as the active Unity scene's name; LoadScene later reads it to
            // unload that scene and then overwrites it.
            viewModel.CurrentScene = SceneManager.GetActiveScene().name;
            // MenuTransition events, which MenuTransitionController publishes, are routed to
            // TransitionToMenu; SceneTransition events go to CheckSceneTransition.
            this.OnEvent<MenuTransition>().Subscribe((transition) => {
                this.TransitionToMenu(viewModel, transition);
            });
            this.OnEvent<SceneTransition>().Subscribe((scene) => {
                this.CheckSceneTransition(viewModel, scene);
            });
        }
        
        /// <summary>
        /// Maps each transition type to one manager command: Add, Replace (as TransitionSimul),
        /// Close and PopUp. Any other type falls through with no effect.
        /// </summary>
        private void TransitionToMenu(MenuManagerViewModel menuManager, MenuTransition menuTransition) {
            // A request is dropped, not queued, while a transition runs or when its target is
            // already the focused menu; for example, a Replace to "Settings" while Settings has
            // focus does nothing.
            if (((menuManager.TransitionInProgress || ((menuManager.MenuFocus != null) 
                        && (menuManager.MenuFocus.Identifier == menuTransition.TargetMenu))) 
                        == true)) {
                return;
            }
            if ((menuTransition.TransitionType == MenuTransitionType.Add)) {
                menuManager.ExecuteTransitionAdd(menuTransition.TargetMenu);
            }
            else {
                if ((menuTransition.TransitionType == MenuTransitionType.Replace)) {
                    menuManager.ExecuteTransitionSimul(menuTransition.TargetMenu);
                }
                else {
                    if ((menuTransition.TransitionType == MenuTransitionType.Close)) {
                        menuManager.ExecuteCloseCurrentMenu();
                    }
                    else {
                        if ((menuTransition.TransitionType == MenuTransitionType.PopUp)) {
                            menuManager.ExecuteTransitionPopup(menuTransition.TargetMenu);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Closes the top of MenuStack, with special cases for the pause and HUD pair: closing
        /// Pause goes back to the game, and closing the HUD opens Pause.
        /// </summary>
        public override void CloseCurrentMenu(MenuManagerViewModel menuManager) {
            if ((menuManager.TransitionInProgress == true)) {
                return;
            }
            base.CloseCurrentMenu(menuManager);
            if ((_debug == true)) {
                Debug.Log("Closing menu");
            }
            // An empty stack has nothing to close, so the call ends after the base handler.
            var stackSize = menuManager.MenuStack.Count;
            if ((stackSize == 0)) {
                return;
            }
            // Either anmate current menu close or jump to hud
            if ((menuManager.MenuStack[(stackSize - 1)].Identifier == "Pause")) {
                // Pause is closed by a TransitionSimul to "Game", which TransitionSimul turns into
                // "HUD" while marking the menu inactive.
                menuManager.TransitionSimul.OnNext(new TransitionSimulCommand() {
                            Argument = "Game"});
            }
            else {
                if ((menuManager.MenuStack[(stackSize - 1)].Identifier == "HUD")) {
                    // With the HUD on top, a close request opens the Pause menu instead.
                    menuManager.TransitionSimul.OnNext(new TransitionSimulCommand() {
                                Argument = "Pause"});
                }
                else {
                    if ((_debug == true)) {
                        Debug.Log(("Closing menu focus: " 
                                        + menuManager.MenuFocus.Identifier));
                    }
                    // Check whether we should close the stack
                    if (((menuManager.MenuStack.Count == 0) 
                                || ((menuManager.MenuStack.Count == 1) 
                                && (menuManager.MenuFocus.CanCloseStack == false)))) {
                        // A lone menu whose CanCloseStack is false stays open.
                        return;
                    }
                    // With one menu left, the focused menu is closed and popped directly. With
                    // more, TransitionSimul targets the menu just below the top, which is already
                    // in the stack, so everything above it is popped: [Main, Settings, Audio] goes
                    // back to Settings.
                    if ((menuManager.MenuStack.Count == 1)) {
                        // Close submenu
                        MenuManager.MenuFocus.ExecuteCloseSubMenu();
                        menuManager.MenuStack.RemoveAt(0);
                        // Close last menu
                        if ((menuManager.MenuFocus.State is MenuPrimed == true)) {
                            // An already primed menu has finished closing, so focus clears at
                            // once.
                            menuManager.MenuFocus = null;
                        }
                        else {
                            // Otherwise a one-shot subscription clears focus at the first
                            // MenuPrimed state.
                            menuManager.MenuFocus.StateProperty.Where((state) => (state is MenuPrimed)).Take(1).Subscribe((_) => {
                                        menuManager.MenuFocus = null;
                                    });
                        }
                    }
                    else {
                        // Close a submenu
                        menuManager.TransitionSimul.OnNext(new TransitionSimulCommand() {
                                    Argument = menuManager.MenuStack[(stackSize - 2)].Identifier});
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the stack from a list of identifiers, bottom first, so that only the last menu
        /// animates in.
        /// </summary>
        public override void AddMenuStack(MenuManagerViewModel viewModel, AddMenuStackCommand arg) {
            if ((viewModel.TransitionInProgress == true)) {
                return;
            }
            base.AddMenuStack(viewModel, arg);
            // show loading screen
            if ((viewModel.MenuStack.Count == 0)) {
                // With no menu on the stack, a LoadingScreen with IsLoading false is published
                // before menus are pushed.
                this.Publish(new LoadingScreen() {
                            IsLoading = false});
            }
            if ((_debug == true)) {
                Debug.Log(("Adding menu stack: " 
                                + arg.MenuStack.Count));
            }
            // if theres only 1 menu transition to it
            if ((arg.MenuStack.Count == 1)) {
                // A single identifier is a plain replace of whatever is on top.
                viewModel.TransitionSimul.OnNext(new TransitionSimulCommand() {
                            Argument = arg.MenuStack[0]});
            }
            else {
                {
                    // Example: [Main, Settings, Audio] pushes Main and Settings straight onto
                    // MenuStack with SkipAnimation set, then opens Audio over them. Every
                    // identifier before the last must name a menu in Menus, because its view model
                    // is used directly.
                    int menuIndex = 0;
                    for (
                    ; (menuIndex < arg.MenuStack.Count); 
                    menuIndex = (menuIndex + 1)) {
                        // Find the submenu in the menu manager
                        var subMenu = MenuManager.Menus.FirstOrDefault((menu) => (menu.Identifier == arg.MenuStack[menuIndex]));
                        if ((_debug == true)) {
                            Debug.Log((("Menu +" 
                                            + (menuIndex + (": " + subMenu.Identifier)))));
                        }
                        // Wait for final menu to open
                        if ((menuIndex == (arg.MenuStack.Count - 1))) {
                            // The last menu goes through TransitionAdd, so the menu beneath stays
                            // in the stack. TransitionAdd returns without effect if a transition
                            // is already running.
                            viewModel.TransitionAdd.OnNext(new TransitionAddCommand() {
                                        Argument = arg.MenuStack[menuIndex]});
                        }
                        else {
                            // Add an open menu to stack
                            subMenu.SkipAnimation = true;
                            viewModel.MenuStack.Add(subMenu);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Switches to the menu named by arg. If it is already in MenuStack, the stack unwinds back
        /// to it. Otherwise it is looked up in Menus and placed on top, replacing the current top
        /// unless TransitionAdd is driving the call.
        /// </summary>
        public override void TransitionSimul(MenuManagerViewModel menuManager, string arg) {
            if ((menuManager.MenuStack.Count == 0)) {
                // This is the same loading-screen signal as in AddMenuStack, sent when no menu is
                // on the stack.
                this.Publish(new LoadingScreen() {
                            IsLoading = false});
            }
            if ((_debug == true)) {
                Debug.Log(((((((("MenuStack: " 
                                + (menuManager.MenuStack.Count + (", " 
                                + (menuManager.Identifier + " transition: "))))) 
                                + arg))))));
            }
            // Unlike the other handlers, a busy TransitionSimul is deferred: the same argument is
            // re-sent the next time TransitionInProgress becomes false, and Take(1) limits that to
            // one retry per call.
            if ((menuManager.TransitionInProgress == true)) {
                if ((_debug == true)) {
                    Debug.Log("transition in progress");
                }
                // clear out block action
                menuManager.TransitionInProgressProperty.Where((prog) => (prog == false)).Take(1).Subscribe((_) => {
                            menuManager.TransitionSimul.OnNext(new TransitionSimulCommand() {
                                        Argument = arg});
                        });
                return;
            }
            // "Game" is an alias for the HUD menu and leaves menu mode, while "Pause" enters it;
            // every other name passes through unchanged.
            switch (arg) {
                case "Game":
                    arg = "HUD";
                    menuManager.MenuActive = false;
                    break;
                case "Pause":
                    menuManager.MenuActive = true;
                    break;
            }
            base.TransitionSimul(menuManager, arg);
            _transitions = 0;
            var stackSize = menuManager.MenuStack.Count;
            var focusIndex = 0;
            SubMenuViewModel subMenu = null;
            // Only an exact Identifier match counts; with an empty stack the lookup is skipped and
            // the menu is treated as new.
            if ((stackSize > 0)) {
                subMenu = menuManager.MenuStack.FirstOrDefault((menu) => (menu.Identifier == arg));
            }
            SubMenuViewModel menuFocus = null;
            // check if the menu is already in stack
            if ((subMenu != null)) {
                if ((_debug == true)) {
                    Debug.Log(("Already in stack, index: " 
                                    + focusIndex));
                }
                // Jumbled Menu History
                focusIndex = menuManager.MenuStack.IndexOf(subMenu);
                menuFocus = menuManager.MenuStack[focusIndex];
                {
                    // Pops from the top down to just above the target and counts each pop in
                    // _transitions. menuFocus ends as the lowest popped menu, or as the target
                    // itself if it was already on top. Example: [A, B, C] to A removes C then B,
                    // leaving _transitions at 2 and menuFocus as B.
                    int i = (stackSize - 1);
                    for (
                    ; (i > focusIndex); 
                    i = (i - 1)) {
                        // remove all the items after the focused item
                        menuFocus = menuManager.MenuStack[i];
                        menuManager.MenuStack.RemoveAt(i);
                        this._transitions = (this._transitions + 1);
                    }
                }
                // Once that menu reaches MenuPrimed, the new top (the target) is opened and takes
                // focus; this path never sets TransitionInProgress.
                menuFocus.StateProperty.Where((state) => (state is MenuPrimed)).Take(1).Subscribe((_) => {
                            var last = menuManager.MenuStack.Last();
                            
                            last.OpenSubMenu.OnNext(new OpenSubMenuCommand());
                            if ((_debug == true)) {
                                Debug.Log(("setting focus to : " 
                                                + last.Identifier));
                            }
                            menuManager.MenuFocus = last;
                        });
            }
            else {
                // Normal menu history
                focusIndex = -1;
                // The name is not in the stack, so it is looked up among all registered menus; an
                // unknown name changes nothing beyond the MenuActive flag set above.
                subMenu = menuManager.Menus.FirstOrDefault((menu) => (menu.Identifier == arg));
                focusIndex = menuManager.Menus.IndexOf(subMenu);
                if ((_debug == true)) {
                    Debug.Log(("Menus index: " 
                                    + focusIndex));
                }
                if ((subMenu != null)) {
                    // The lock is held until the new menu reports MenuIdle.
                    menuManager.TransitionInProgress = true;
                    menuFocus = null;
                    if ((stackSize > 0)) {
                        // The current top is swapped out only when it is idle. A top that is still
                        // animating leaves menuFocus null, so the new menu is pushed at once on
                        // top of it.
                        if ((menuManager.MenuStack.Last().State is MenuIdle == true)) {
                            menuFocus = menuManager.MenuStack.Last();
                            // _addMenu is set by TransitionAdd for the transition it starts, which
                            // keeps the previous menu in the stack.
                            if ((this._addMenu == false)) {
                                menuManager.MenuStack.RemoveAt((menuManager.MenuStack.Count - 1));
                            }
                            else {
                                if ((menuManager.MenuStack.Last().State is MenuIdle == true)) {
                                    menuManager.MenuStack.Last().CloseSubMenu.OnNext(new CloseSubMenuCommand());
                                }
                            }
#region Transition In
                        }
                    }
                    // With no outgoing menu to wait for, the target is pushed immediately.
                    if ((menuFocus == null)) {
                        if ((_debug == true)) {
                            Debug.Log("Adding to menu stack");
                        }
                        menuManager.MenuStack.Add(subMenu);
                        
                        // This watcher releases the lock at MenuIdle, and its subscription is tied
                        // to TransitionInProgressProperty by DisposeWhenChanged.
                        menuManager.MenuStack.Last().StateProperty.Subscribe((state) => {
                                    if ((_debug == true)) {
                                        Debug.Log(("state changed to: " 
                                                        + state.Name));
                                    }
                                    if ((state is MenuIdle == true)) {
                                        menuManager.TransitionInProgress = false;
                                    }
                                }).DisposeWhenChanged(menuManager.TransitionInProgressProperty);
                    }
                    else {
                        if ((_debug == true)) {
                            Debug.Log(("Waiting for " 
                                            + menuFocus.Identifier));
                        }
                        // clear out block action
                        menuFocus.StateProperty.Where((state) => (state is MenuPrimed)).Take(1).Subscribe((_) => {
                                    // The target is added only once the previous top reports
                                    // MenuPrimed, then watched for MenuIdle the same way.
                                    menuManager.MenuStack.Add(subMenu);
                                    
                                    menuManager.MenuStack.Last().StateProperty.Subscribe((state) => {
                                                if ((state is MenuIdle == true)) {
                                                    menuManager.TransitionInProgress = false;
                                                }
                                            }).DisposeWhenChanged(menuManager.TransitionInProgressProperty);
                                });
                    }
#endregion
                }
                else {
                    if ((_debug == true)) {
                        Debug.Log("No menu with that name");
                    }
                }
            }
        }
        
        /// <summary>
        /// Pushes a menu over the current one instead of replacing it, by running TransitionSimul
        /// while _addMenu is raised.
        /// </summary>
        public override void TransitionAdd(MenuManagerViewModel menuManager, string arg) {
            if ((menuManager.TransitionInProgress == true)) {
                return;
            }
            base.TransitionAdd(menuManager, arg);
            if ((_debug == true)) {
                Debug.Log(("Add transition: " 
                                + arg));
            }
            // The flag relies on OnNext running the TransitionSimul handler before it returns. It
            // is lowered right after, so later calls replace again.
            this._addMenu = true;
            menuManager.TransitionSimul.OnNext(new TransitionSimulCommand() {
                        Argument = arg});
            this._addMenu = false;
        }
        
        /// <summary>
        /// Opens a menu as a popup: it is marked PopUp and pushed over the current top, which is
        /// neither removed nor closed, and MenuFocus is left unchanged.
        /// </summary>
        public override void TransitionPopup(MenuManagerViewModel menuManager, string arg) {
            if ((menuManager.TransitionInProgress == true)) {
                return;
            }
            base.TransitionPopup(menuManager, arg);
            if ((_debug == true)) {
                Debug.Log(("Add popup: " 
                                + arg));
            }
            var subMenu =  menuManager.Menus.FirstOrDefault((menu) => (menu.Identifier == arg));
            if ((subMenu == null)) {
                // An unknown identifier is ignored before the lock is taken.
                return;
            }
            subMenu.PopUp = true;
            menuManager.TransitionInProgress = true;
            menuManager.MenuStack.Add(subMenu);
            // As in TransitionSimul, the lock is released when the popup reaches MenuIdle.
            subMenu.StateProperty.Subscribe((state) => {
                        if ((_debug == true)) {
                            Debug.Log(((subMenu.Identifier 
                                            + (" state changed to: " + state.Name))));
                        }
                        if ((state is MenuIdle == true)) {
                            menuManager.TransitionInProgress = false;
                        }
                    }).DisposeWhenChanged(menuManager.TransitionInProgressProperty);
        }
        
        /// <summary>
        /// Empties MenuStack, choosing which menus animate out, then drops focus and menu mode.
        /// </summary>
        public override void DisableMenu(MenuManagerViewModel menuManager, MenuDisableType arg) {
            if ((menuManager.TransitionInProgress == true)) {
                return;
            }
            var stackSize = menuManager.MenuStack.Count;
            if ((stackSize == 0)) {
                return;
            }
            // AnimateStack watches the bottom menu and lets every menu animate. AnimateFirst
            // watches the top menu and animates only that one. Any other type watches none and
            // skips every animation.
            menuManager.TransitionInProgress = true;
            SubMenuViewModel subMenu = null;
            switch (arg) {
                case MenuDisableType.AnimateStack:
                    subMenu = menuManager.MenuStack[0];
                    break;
                case MenuDisableType.AnimateFirst:
                    subMenu = menuManager.MenuStack[(stackSize - 1)];
                    break;
            }
            {
                // Removes menus from the top down; for example, AnimateFirst on [A, B, C] keeps C
                // animated and sets SkipAnimation on B and A.
                int i = (menuManager.MenuStack.Count - 1);
                for (
                ; (i >= 0); 
                i = (i - 1)) {
                    if (((arg != MenuDisableType.AnimateStack) 
                                && ((arg != MenuDisableType.AnimateFirst) 
                                || (i != (stackSize - 1))))) {
                        menuManager.MenuStack[i].SkipAnimation = true;
                    }
                    menuManager.MenuStack.RemoveAt(i);
                }
            }
            // With no watched menu the lock is released at once; otherwise it is held until the
            // watched menu reaches MenuPrimed.
            if ((subMenu == null)) {
                menuManager.TransitionInProgress = false;
            }
            else {
                subMenu.StateProperty.Where((state) => (state is MenuPrimed)).Take(1).Subscribe((_) => {
                            menuManager.TransitionInProgress = false;
                        });
            }
            // Focus and MenuActive are cleared before the base handler runs.
            menuManager.MenuActive = false;
            menuManager.MenuFocus = null;
            base.DisableMenu(menuManager, arg);
        }
        
        /// <summary>
        /// Starts a scene change. The menus close with the top one animated, a LoadingScreen with
        /// IsLoading true is published, and the scene loads after the close.
        /// </summary>
        private void CheckSceneTransition(MenuManagerViewModel viewModel, SceneTransition arg) {
            if ((viewModel.TransitionInProgress == true)) {
                return;
            }
            // Null on an empty stack.
            var focus = viewModel.MenuStack.Select((menu) => menu.Identifier).LastOrDefault();
            // Close children animated
            viewModel.DisableMenu.OnNext(new DisableMenuCommand() {
                        Argument = MenuDisableType.AnimateFirst});
            // show loading screen
            this.Publish(new LoadingScreen() {
                        IsLoading = true});
            // wait for close to complete
            if ((viewModel.TransitionInProgress == true)) {
                // DisableMenu has already run inside OnNext, so a non-empty stack holds the lock
                // here, and the load waits for the first value from TransitionInProgressProperty.
                // An empty stack never took the lock, so it loads at once.
                viewModel.TransitionInProgressProperty.Take(1).Subscribe((_) => {
                            this.LoadScene(viewModel, arg, focus);
                        });
            }
            else {
                this.LoadScene(viewModel, arg, focus);
            }
        }
        
        /// <summary>
        /// Publishes the scene commands in order: unload the scene named in CurrentScene, exit the
        /// game, record the new name, then load it. CurrentScene must be read for the unload before
        /// it is overwritten.
        /// </summary>
        private void LoadScene(MenuManagerViewModel viewModel, SceneTransition arg, string focus) {
            if ((_debug == true)) {
                Debug.Log(("Load new scene, focus: " 
                                + focus));
            }
            // Remove current scene
            this.Publish(new UnloadSceneCommand() {
                        SceneName = viewModel.CurrentScene});
            this.Publish(new ExitGameCommand());
            // Settings passes through an as cast, so an object that is not an ISceneSettings
            // arrives in LoadSceneCommand as null.
            viewModel.CurrentScene = arg.SceneName;
            
            // Setup new scene
            this.Publish(new LoadSceneCommand() {
                        SceneName = arg.SceneName, Settings = arg.Settings as uFrame.Kernel.ISceneSettings});
        }
    }
}
