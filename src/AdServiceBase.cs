/*
 * Service component whose Setup only defers to the base implementation, so it adds no behaviour of
 * its own.
 */
using Draterex;
using Invert.IOC;
using UnityEngine;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;
using IEvent = Invert.Common.IEvent;
using IEventHandler = Invert.Common.IEventHandler;

namespace Draterex
{
	public class AdServiceBase : SystemServiceMonoBehavior   {


	    public override void Setup()
		{
		    base.Setup();
		}
	}
}
