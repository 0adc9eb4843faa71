/*
 * Cars system loader; Load just runs the base class's container registrations.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class CarsLoader : CarsLoaderBase 
    {
		public CarsLoader()
		{ }

		public override void Load()
		{
			base.Load();
			
		}
	}
}
