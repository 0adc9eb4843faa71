/*
 * Overrides the GameHUD view model setup and adds nothing beyond the base controller's
 * initialization.
 */
using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class GameHUDController : GameHUDControllerBase {
        
        public override void InitializeGameHUD(GameHUDViewModel gameHUD) {
            base.InitializeGameHUD(gameHUD);
        }
    }
}
