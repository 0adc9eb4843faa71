/*
 * Character controller whose InitializeCharacter adds nothing and only calls
 * CharacterControllerBase's version.
 */
namespace Draterex
{
    using uFrame.IOC;
    using uFrame.Kernel;
    using uFrame.Attributes;
    using uFrame.Actions;
    using uFrame.MVVM;
    using uFrame.MVVM.Services;
    using UnityEngine;

    public class CharacterController : CharacterControllerBase {
        public override void InitializeCharacter(CharacterViewModel viewModel)
        {
            base.InitializeCharacter(viewModel);
            
        }
    }
}
