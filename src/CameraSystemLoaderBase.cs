/*
 * Loader that registers view model managers and controllers for the game and tracking cameras,
 * plus one shared TrackingCameraViewModel under the name "TrackingCamera". Each controller and the
 * view model is created lazily in its property getter when injection has not supplied it. Load
 * reads these getters, so the instances are built there on first use. TrackingCameraController
 * derives from GameCameraController, so two controllers of related types are registered.
 */
using Invert.IOC;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using uFrame.Serialization;
using uFrame.Serialization.Surrogates;
using IEvent = Invert.Common.IEvent;
using IEventHandler = Invert.Common.IEventHandler;

namespace Draterex
{
	public class CameraSystemLoaderBase : SystemLoader   
	{		private TrackingCameraViewModel _TrackingCamera;
		private GameCameraController _GameCameraController;
		private TrackingCameraController _TrackingCameraController;

	    public CameraSystemLoaderBase () 
		{
		}
		
		
		[Inject("TrackingCamera")]
		/// <summary>
		/// This property references a viewmodel instance stored in the container as TrackingCamera
		/// </summary>
		public virtual TrackingCameraViewModel TrackingCamera 
		{
			get 
			{
				// Built with the identifier "TrackingCamera", the same name it is registered under
				// in Load.
				if (_TrackingCamera == null)
				    	_TrackingCamera = this.CreateViewModel<TrackingCameraViewModel>("TrackingCamera");
				return _TrackingCamera; 
			}
			// The setter drops the assigned value, so this property only ever returns the getter's
			// lazily created instance.
			set {}
		}
		
		[Inject]
		/// <summary>
		/// This property references a controller instance stored in the container as GameCameraController
		/// </summary>
		public virtual GameCameraController GameCameraController 
		{
			get 
			{
				// Created through the container on first read when nothing was injected, then
				// reused.
				if (_GameCameraController == null)
				    	_GameCameraController = Container.CreateInstance( typeof (GameCameraController) ) as GameCameraController;
				return _GameCameraController; 
			}
			set { _GameCameraController = value; }
		}
		
		[Inject]
		/// <summary>
		/// This property references a controller instance stored in the container as TrackingCameraController
		/// </summary>
		public virtual TrackingCameraController TrackingCameraController 
		{
			get 
			{
				// Same lazy creation as GameCameraController, kept in its own field.
				if (_TrackingCameraController == null)
				    	_TrackingCameraController = Container.CreateInstance( typeof (TrackingCameraController) ) as TrackingCameraController;
				return _TrackingCameraController; 
			}
			set { _TrackingCameraController = value; }
		}
		
		public override void Load()
		{
		    // Each manager is registered before its controller, and the shared TrackingCamera view
		    // model is registered last.
		    Container.RegisterViewModelManager<GameCameraViewModel>(new ViewModelManager<GameCameraViewModel>());
		    
		    Container.RegisterController<GameCameraController>(GameCameraController);
		    
		    Container.RegisterViewModelManager<TrackingCameraViewModel>(new ViewModelManager<TrackingCameraViewModel>());
		    
		    Container.RegisterController<TrackingCameraController>(TrackingCameraController);
		    
		    // This name matches the [Inject("TrackingCamera")] on
		    // GameCameraControllerBase.TrackingCamera, so the camera controllers can receive this
		    // instance.
		    Container.RegisterViewModel<TrackingCameraViewModel>(TrackingCamera,"TrackingCamera");
		}
	}
}
