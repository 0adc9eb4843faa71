/*
 * Concrete game camera controller. Both overrides only call the base, where InitializeGameCamera
 * wires the LookAt and MoveCamera handlers and LookAt does nothing.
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
	public class GameCameraController : GameCameraControllerBase
	{
		public override void InitializeGameCamera(GameCameraViewModel viewModel)
		{
			base.InitializeGameCamera(viewModel);
		}

		public override void LookAt(GameCameraViewModel viewModel, Vector3 arg)
		{
			base.LookAt(viewModel, arg);
		}
	}
}
