/*
 * Concrete AdButton view model that adds nothing to AdButtonViewModelBase and only passes the
 * event aggregator through.
 */
using Invert.IOC;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.Services;

namespace Draterex
{
	public class AdButtonViewModel : AdButtonViewModelBase
	{
        public AdButtonViewModel ( IEventAggregator aggregator ) : base (aggregator) 
		{
		}
	}
}
