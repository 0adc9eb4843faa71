using UnityEngine;
using uFrame.MVVM;
using uFrame.Kernel;
using UniRx;
using Draterex;

namespace Draterex {
    public class ResultScreenController : ResultScreenControllerBase {
        
        /// <summary>
        /// Called whenever a ResultScreenViewModel is created including during object de-serialization.
        /// </summary>
        /// <param name="resultScreen">The ResultScreenViewModel instance that was created.</param>
        public override void InitializeResultScreen(ResultScreenViewModel resultScreen) {
            base.InitializeResultScreen(resultScreen);
        }
    }
}
