/*
 * Makes a pooled girl pickup. A trigger contact from a Player-layer collider with a CompetitorView
 * among its parents asks the view model to collect her, unless she is already collected.
 * DisableTargetExecuted returns the object to the Targets pool one frame later. OnDisable clears
 * Collected and unbinds, so the pooled object holds no view model when it is reused.
 */
using Invert.IOC;
using Invert.Logging;
using UnityEngine;
using Invert.StateMachine;
using uFrame.MVVM.Services;
using uFrame.Localization;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UniRx;
using PathologicalGames;


namespace Draterex
{
    public class GirlView : GirlViewBase
    {

        protected override void InitializeViewModel(ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
        }

        private void OnTriggerEnter(Collider coll)
        {
            // A girl who is already collected ignores further contacts.
            if (Girl.Collected)
                return;

            // Takes the first CompetitorView among the collider's parents; with none, nobody
            // collects her.
            if (coll.gameObject.layer == LayerMask.NameToLayer("Player"))
            {
                var comps = coll.GetComponentsInParent<CompetitorView>();
                CompetitorViewModel comp = null;
                for ( var i = 0; i < comps.Length; ++i)
                {

                    if( comps[i] is CompetitorView)
                    {
                        comp = comps[i].Competitor;
                        break;
                    }
                }

                if (comp == null)
                {
                    Debug.Log("No competitor on " + coll.name);
                    return;
                }
                ExecuteCollectGirl(comp);
            }
        }

        public override void DisableTargetExecuted(DisableTargetCommand command)
        {
            // The despawn waits one frame instead of running inside the command.
            Observable.TimerFrame(1).Subscribe(_ =>
            {
                PoolManager.Pools["Targets"].Despawn(transform);
            });
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            if (Girl != null)
            {
                // Reset before unbinding, so the next use of this pooled object does not start out
                // collected.
                Girl.Collected = false;
            }
            Unbind();
            ViewModelObject = null;
        }

        public override void CollectedChanged(bool arg1)
        {
        }
    }
}
