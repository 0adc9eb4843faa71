using uFrame.IOC;
using UnityEngine.UI;
using UnityEngine;

namespace Draterex
{
    /// <summary>
    /// Shows the total for the owner whose name equals this view's Identifier.
    /// </summary>
    public class TotalScore : TotalScoreBase
    {
        [HideInInspector]
        [Inject]
        public ScoreService ScoreService;

        private void GetScore() {
            // Retries every 0.1 s until injection has provided the service.
            if (ScoreService == null) {
                Invoke("GetScore",0.1f);
                return;
            }
            // Swaps in the service's shared model, so the display follows the scores that the
            // events update.
            this.ViewModelObject = ScoreService.GetScore(Identifier);            
        }
        public Text scoreText;

        public override void ScoreChanged(int arg1)
        {
            if (scoreText != null) scoreText.text = arg1.ToString();
        }

        public override void KernelLoaded() {
            base.KernelLoaded();
            GetScore();
        }
    }
}
