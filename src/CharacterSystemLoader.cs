/*
 * Character system loader; its Load only runs the base class's registrations of character and
 * driver parts.
 */
namespace Draterex
{
    using UnityEngine;
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.MVVM;
    using UnityEngine.EventSystems;

    public class CharacterSystemLoader : CharacterSystemLoaderBase 
    {
		public CharacterSystemLoader()
		{ }

		public override void Load()
		{
			base.Load();
			
		}
	}
}
