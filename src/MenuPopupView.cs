/*
 * Overrides InitializeViewModel and Bind only to call the base versions, so it behaves exactly
 * like MenuPopupViewBase.
 */
using Draterex;
using UnityEngine;
using uFrame.Kernel;

namespace Draterex
{
    public class MenuPopupView : MenuPopupViewBase
    {
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }
    }
}
