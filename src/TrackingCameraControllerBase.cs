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
	/// Argument is the world object to follow; TrackingCameraController stores it as
	/// TrackingTarget.
	/// </summary>
	public class CameraTrackCommand : ViewModelCommand   {

		private WorldObjectViewModel _Argument;

	    public  CameraTrackCommand () 
		{
		}
		
		public WorldObjectViewModel Argument
		{
			get { return _Argument; }
			set { _Argument = value; }
		}
	}

	/// <summary>
	/// Derives from GameCameraController, so tracking cameras get LookAt and MoveCamera handling as
	/// well as CameraTrack.
	/// </summary>
	public class TrackingCameraControllerBase : GameCameraController   {

		private IViewModelManager _TrackingCameraViewModelManager;

	    public TrackingCameraControllerBase () 
		{
		}
		
		/// <summary>
		/// This property references an instance stored in the container with the arguments (tag = "TrackingCamera")
		/// </summary>
		[Inject(@"TrackingCamera")]
		public IViewModelManager TrackingCameraViewModelManager {
		    get { return _TrackingCameraViewModelManager; }
		    set { _TrackingCameraViewModelManager = value; }
		}
		
		/// <summary>
		/// Gets the TrackingCamera view models from the associated IViewModelManager
		/// </summary>
		public IEnumerable<TrackingCameraViewModel> TrackingCameraViewModels
		{
		    get { return TrackingCameraViewModelManager.OfType<TrackingCameraViewModel>(); }
		}
		
		public override void Setup()
		{
		    base.Setup();
		}
		
		public override void Initialize( ViewModel viewModel )
		{
		    base.Initialize( viewModel );
		    // Runs after base.Initialize, so the GameCamera wiring and manager entry happen first.
		    InitializeTrackingCamera( viewModel as TrackingCameraViewModel);
		}
		
		/// <summary>
		/// Creates a new TrackingCamera view model and substitutes it into the container.
		/// </summary>
		public virtual TrackingCameraViewModel CreateTrackingCamera()
		{
		    var item = Create(Guid.NewGuid().ToString()) as TrackingCameraViewModel;
		    return item;
		}
		
		/// <summary>
		/// Overridden to return a TrackingCameraViewModel by default
		/// </summary>
		public override ViewModel CreateEmpty()
		{
		    return new TrackingCameraViewModel(EventAggregator);
		}

		/// <summary>
		/// Binds the commands of the view model
		/// </summary>
		public virtual void InitializeTrackingCamera (TrackingCameraViewModel viewModel)
		{
			viewModel.CameraTrack.Action = CameraTrackHandler;
			TrackingCameraViewModelManager.Add(viewModel);
		}

		public override void DisposingViewModel(ViewModel viewModel)
		{
		    base.DisposingViewModel(viewModel);
		    // base.DisposingViewModel also removes the view model from the GameCamera manager.
		    TrackingCameraViewModelManager.Remove(viewModel);
		}
		/// <summary>
		/// Invokes the Execute function after the command has gone through the observable pipeline.
		/// </summary>
		public virtual void CameraTrack (TrackingCameraViewModel viewModel,WorldObjectViewModel arg)
		{		
		}
		
		/// <summary>
		/// Gets triggered when the CameraTrack command is invoked on the source viewmodel
		/// </summary>
		public virtual void CameraTrackHandler(CameraTrackCommand command)
		{
			// A sender that is not a TrackingCameraViewModel reaches CameraTrack as null.
			CameraTrack(command.Sender as TrackingCameraViewModel,command.Argument);
		}
	}
}
