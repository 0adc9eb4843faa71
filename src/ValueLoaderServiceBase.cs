// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
using uFrame.Kernel;
using UnityEngine;
namespace Draterex
{
    /// <summary>
    /// Generated base service. Setup is the hook where ValueLoaderService loads its files.
    /// </summary>
    public class ValueLoaderServiceBase : SystemServiceMonoBehavior
    {
        public ValueLoaderServiceBase()
        {
        }
        public override void Setup()
        {
            base.Setup();
        }
    }
}
