/*
 * Game-side controller for ad buttons. Both overrides only call the base implementation, so setup
 * and ad requests behave as AdButtonControllerBase defines them.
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
	public class AdButtonController : AdButtonControllerBase
	{
		public override void InitializeAdButton(AdButtonViewModel viewModel)
		{
			base.InitializeAdButton(viewModel);
		}

		public override void RequestAd(AdButtonViewModel viewModel)
		{
			base.RequestAd(viewModel);
		}
	}
}
