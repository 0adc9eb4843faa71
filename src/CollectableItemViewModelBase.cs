/*
 * View-model hierarchy for collectable items. The base holds three payload-free command signals
 * for spawn, despawn and pick up. It creates them in Bind, fires them through the Execute methods
 * and lists them in FillCommands with a void parameter type. The classes below only pass the event
 * aggregator down the chain CollectableItemViewModel, PowerupViewModelBase, PowerupViewModel.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using uFrame.MVVM;
namespace Draterex {
    /// <summary>
    /// Base for anything that can be collected in the world: spawned, despawned and picked up.
    /// </summary>
    public class CollectableItemViewModelBase : WorldObjectViewModel {
        private Signal<SpawnItemCommand> _SpawnItem;
        private Signal<DespawnItemCommand> _DespawnItem;
        private Signal<PickUpItemCommand> _PickUpItem;
        public CollectableItemViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        public virtual Signal<SpawnItemCommand> SpawnItem {
            get {
                return _SpawnItem;
            }
            set {
                _SpawnItem = value;
            }
        }
        public virtual Signal<DespawnItemCommand> DespawnItem {
            get {
                return _DespawnItem;
            }
            set {
                _DespawnItem = value;
            }
        }
        public virtual Signal<PickUpItemCommand> PickUpItem {
            get {
                return _PickUpItem;
            }
            set {
                _PickUpItem = value;
            }
        }
        /// <summary>
        /// The signals are null until Bind runs, so the Execute methods and FillCommands depend on
        /// it having been called. Calling Bind again replaces the signals, and subscribers of the
        /// earlier ones no longer receive commands.
        /// </summary>
        public override void Bind() {
            base.Bind();
            SpawnItem = new Signal<SpawnItemCommand>(this);
            DespawnItem = new Signal<DespawnItemCommand>(this);
            PickUpItem = new Signal<PickUpItemCommand>(this);
        }
        /// <summary>
        /// Each call pushes a new, empty command object to SpawnItem's subscribers. Despawn and
        /// pick-up below work the same way.
        /// </summary>
        public virtual void ExecuteSpawnItem() {
            SpawnItem.OnNext(new SpawnItemCommand()
            {
                });
        }
        public virtual void ExecuteDespawnItem() {
            DespawnItem.OnNext(new DespawnItemCommand()
            {
                });
        }
        public virtual void ExecutePickUpItem() {
            PickUpItem.OnNext(new PickUpItemCommand()
            {
                });
        }
        /// <summary>
        /// A void ParameterType marks these commands as taking no argument, unlike the Vector3
        /// camera commands.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list) {
            base.FillCommands(list);
            list.Add(new ViewModelCommandInfo("SpawnItem", SpawnItem) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("DespawnItem", DespawnItem) {
                        ParameterType = typeof(void)});
            list.Add(new ViewModelCommandInfo("PickUpItem", PickUpItem) {
                        ParameterType = typeof(void)});
        }
    }
    public class CollectableItemViewModel : CollectableItemViewModelBase {
        public CollectableItemViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    /// <summary>
    /// The powerup types add no members; their constructors only forward the aggregator.
    /// </summary>
    public class PowerupViewModelBase : CollectableItemViewModel {
        public PowerupViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
    public class PowerupViewModel : PowerupViewModelBase {
        public PowerupViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
    }
}
