/*
 * Concrete loader for the camera system; Load defers to CameraSystemLoaderBase.Load, which
 * registers the camera managers, controllers and the shared TrackingCamera.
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
	public class CameraSystemLoader : CameraSystemLoaderBase
	{
	    public CameraSystemLoader()
	    {
	    }
	    
	    public override void Load()
	    {
	        base.Load();
	    }

	}
}
