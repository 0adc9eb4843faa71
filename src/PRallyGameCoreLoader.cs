/*
 * Rally game core loader; Load only runs the base class's registrations, including the named
 * game-core view model.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class PRallyGameCoreLoader : PRallyGameCoreLoaderBase 
    {
		public PRallyGameCoreLoader()
		{ }

		public override void Load()
		{
			base.Load();
			
		}
	}
}
