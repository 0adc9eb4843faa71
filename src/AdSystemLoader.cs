/*
 * Concrete loader for the ad system; Load defers to AdSystemLoaderBase.Load, which registers the
 * AdButton view model manager and controller.
 */
using System.Xml.Serialization;
using Draterex;
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Json;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Services;


namespace Draterex
{
	public class AdSystemLoader : AdSystemLoaderBase
	{
	    public AdSystemLoader()
	    {
	    }
	    
	    public override void Load()
	    {
	        base.Load();
	    }

	}
}
