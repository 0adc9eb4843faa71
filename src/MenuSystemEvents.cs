/*
 * Plain data payloads for menu-system events: a loading flag, a scene change with its settings,
 * and a menu change with a target, a transition type and a target stack. Each Base class only
 * stores values through properties, and the derived classes add empty constructors.
 */
using System.Collections.Generic;
using UnityEngine;
using Invert.Common.UI;
using System;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using UnityEngine.UI;
using uFrame.MVVM;
using uFrame.Kernel;
using uFrame.MVVM.Services;
using UniRx;

namespace Draterex
{
    public class LoadingScreenBase
    {
        /// <summary>
        /// Defaults to false on a new instance.
        /// </summary>
        private Boolean _IsLoading;

        public Boolean IsLoading
        {
            get { return _IsLoading; }
            set { _IsLoading = value; }
        }
    }
    public class SceneTransitionBase
    {
        private String _SceneName;
        private SceneSettings _Settings;

        public String SceneName
        {
            get { return _SceneName; }
            set { _SceneName = value; }
        }
        public SceneSettings Settings
        {
            get { return _Settings; }
            set { _Settings = value; }
        }
    }
    public class MenuTransitionBase
    {
        private String _TargetMenu;
        private MenuTransitionType _TransitionType;
        /// <summary>
        /// Not initialized, so TargetStack is null until a caller assigns a list.
        /// </summary>
        private List<String> _TargetStack;

        public String TargetMenu
        {
            get { return _TargetMenu; }
            set { _TargetMenu = value; }
        }
        public MenuTransitionType TransitionType
        {
            get { return _TransitionType; }
            set { _TransitionType = value; }
        }
        public List<String> TargetStack
        {
            get { return _TargetStack; }
            set { _TargetStack = value; }
        }
    }
    public class LoadingScreen : LoadingScreenBase {
        public LoadingScreen(){
        }

    }
    public class MenuTransition : MenuTransitionBase {
        public MenuTransition(){
        }

    }
    public class SceneTransition : SceneTransitionBase {
        public SceneTransition(){
        }

    }
}
