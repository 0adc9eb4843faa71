/*
 * Concrete tracking camera controller that answers CameraTrack commands by storing the command's
 * world object as the camera's TrackingTarget.
 */
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;
using Invert.IOC;

namespace Draterex
{
	public class TrackingCameraController : TrackingCameraControllerBase
	{
		public override void InitializeTrackingCamera(TrackingCameraViewModel viewModel)
		{
			base.InitializeTrackingCamera(viewModel);
		}

		public override void CameraTrack(TrackingCameraViewModel viewModel, WorldObjectViewModel arg)
		{
			base.CameraTrack(viewModel, arg);
			// viewModel is the command Sender cast in CameraTrackHandler, so it is null when the
			// sender is not a TrackingCameraViewModel.
			viewModel.TrackingTarget = arg;
		}
	}
}
