using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Invert.IOC;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using IEvent = Invert.Common.IEvent;
using IEventHandler = Invert.Common.IEventHandler;

namespace Draterex
{
	/// <summary>
	/// Carries the Vector3 that LookAtHandler passes to LookAt.
	/// </summary>
	public class LookAtCommand : ViewModelCommand   {

		private Vector3 _Argument;

	    public  LookAtCommand () 
		{
		}
		
		public Vector3 Argument
		{
			get { return _Argument; }
			set { _Argument = value; }
		}
	}

	/// <summary>
	/// Carries the Vector3 that MoveCameraHandler passes to MoveCamera.
	/// </summary>
	public class MoveCameraCommand : ViewModelCommand   {

		private Vector3 _Argument;

	    public  MoveCameraCommand () 
		{
		}
		
		public Vector3 Argument
		{
			get { return _Argument; }
			set { _Argument = value; }
		}
	}

	/// <summary>
	/// Binds each GameCameraViewModel's LookAt and MoveCamera signals to overridable methods and
	/// tracks the view models in the GameCamera manager. TrackingCameraControllerBase derives from
	/// GameCameraController, so changes here also affect tracking cameras.
	/// </summary>
	public class GameCameraControllerBase : Controller   {

		private IViewModelManager _GameCameraViewModelManager;
		private TrackingCameraViewModel _TrackingCamera;

	    public GameCameraControllerBase () 
		{
		}
		
		/// <summary>
		/// This property references an instance stored in the container with the arguments (tag = "GameCamera")
		/// </summary>
		[Inject(@"GameCamera")]
		public IViewModelManager GameCameraViewModelManager {
		    get { return _GameCameraViewModelManager; }
		    set { _GameCameraViewModelManager = value; }
		}
		
		/// <summary>
		/// This property references an instance stored in the container with the arguments (tag = "TrackingCamera")
		/// </summary>
		[Inject(@"TrackingCamera")]
		public TrackingCameraViewModel TrackingCamera {
		    // Resolved by the "TrackingCamera" name, which CameraSystemLoaderBase uses when it
		    // registers its view model.
		    get { return _TrackingCamera; }
		    set { _TrackingCamera = value; }
		}
		
		/// <summary>
		/// Gets the GameCamera view models from the associated IViewModelManager
		/// </summary>
		public IEnumerable<GameCameraViewModel> GameCameraViewModels
		{
		    get { return GameCameraViewModelManager.OfType<GameCameraViewModel>(); }
		}
		
		public override void Setup()
		{
		    base.Setup();
		}
		
		public override void Initialize( ViewModel viewModel )
		{
		    base.Initialize( viewModel );
		    // TrackingCameraControllerBase.Initialize also runs this through base.Initialize for
		    // its own view models.
		    InitializeGameCamera( viewModel as GameCameraViewModel);
		}
		
		/// <summary>
		/// Creates a new GameCamera view model and substitutes it into the container.
		/// </summary>
		public virtual GameCameraViewModel CreateGameCamera()
		{
		    // A new GUID string as identifier keeps each created view model distinct.
		    var item = Create(Guid.NewGuid().ToString()) as GameCameraViewModel;
		    return item;
		}
		
		/// <summary>
		/// Overridden to return a GameCameraViewModel by default
		/// </summary>
		public override ViewModel CreateEmpty()
		{
		    return new GameCameraViewModel(EventAggregator);
		}

		/// <summary>
		/// Binds the commands of the view model
		/// </summary>
		public virtual void InitializeGameCamera (GameCameraViewModel viewModel)
		{
			// Both actions must be set before views fire these signals; the view model is then
			// listed in GameCameraViewModels.
			viewModel.LookAt.Action = LookAtHandler;
			viewModel.MoveCamera.Action = MoveCameraHandler;
			GameCameraViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
		    base.DisposingViewModel(viewModel);
		    // Removes it so GameCameraViewModels no longer lists disposed view models.
		    GameCameraViewModelManager.Remove(viewModel);
		}
		/// <summary>
		/// Invokes the Execute function after the command has gone through the observable pipeline.
		/// </summary>
		public virtual void LookAt (GameCameraViewModel viewModel,UnityEngine.Vector3 arg)
		{
		}
		/// <summary>
		/// Invokes the Execute function after the command has gone through the observable pipeline.
		/// </summary>
		public virtual void MoveCamera (GameCameraViewModel viewModel,UnityEngine.Vector3 arg)
		{		
		}
		
		/// <summary>
		/// Gets triggered when the LookAt command is invoked on the source viewmodel
		/// </summary>
		public virtual void LookAtHandler(LookAtCommand command)
		{
			// A sender that is not a GameCameraViewModel reaches LookAt as null.
			LookAt(command.Sender as GameCameraViewModel,command.Argument);
		}
		/// <summary>
		/// Gets triggered when the MoveCamera command is invoked on the source viewmodel
		/// </summary>
		public virtual void MoveCameraHandler(MoveCameraCommand command)
		{
			MoveCamera(command.Sender as GameCameraViewModel,command.Argument);
		}
	}
}
