/*
 * Extends the chase-target view model with a collected flag, an index and a CollectGirl signal
 * that carries a competitor. Bind must run before any accessor or ExecuteCollectGirl, since it
 * creates the signal and both holders after the base ones. Read and Write always handle the two
 * values after the base values, with no deep-serialization check, and FillCommands and
 * FillProperties append their entries after the inherited ones.
 */
namespace Draterex {
    public partial class GirlViewModelBase : ChaseTargetViewModel {
        /// <summary>
        /// Collected and Index are plain scalars; nothing here keeps Index unique, in range or tied
        /// to any list.
        /// </summary>
        private uFrame.MVVM.P<bool> _CollectedProperty ;
        
        private uFrame.MVVM.P<int> _IndexProperty ;
        
        private uFrame.MVVM.Signal<CollectGirlCommand> _CollectGirl ;
        
        public GirlViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<bool> CollectedProperty {
            get {
                return this._CollectedProperty;
            }
            set {
                this._CollectedProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<int> IndexProperty {
            get {
                return this._IndexProperty;
            }
            set {
                this._IndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<CollectGirlCommand> CollectGirl {
            get {
                return this._CollectGirl;
            }
            set {
                this._CollectGirl = value;
            }
        }
        
        /// <summary>
        /// Base holders are created first, then the signal through its virtual setter and the two
        /// holders straight into their fields.
        /// </summary>
        public override void Bind() {
            base.Bind();
            this.CollectGirl = new uFrame.MVVM.Signal<CollectGirlCommand>(this);
            this._CollectedProperty = new uFrame.MVVM.P<bool>(this, "Collected");
            this._IndexProperty = new uFrame.MVVM.P<int>(this, "Index");
        }
        
        public virtual bool Collected {
            get {
                return this.CollectedProperty.Value;
            }
            set {
                this.CollectedProperty.Value = value;
            }
        }
        
        public virtual int Index {
            get {
                return this.IndexProperty.Value;
            }
            set {
                this.IndexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Publishes a CollectGirlCommand carrying the competitor, which may be null; Collected is
        /// not changed by this method.
        /// </summary>
        public virtual void ExecuteCollectGirl(CompetitorViewModel argument) {
            this.CollectGirl.OnNext(new CollectGirlCommand() {
                        Argument = argument});
        }
        
        /// <summary>
        /// Base values come first, then Collected and Index, in the same order Write uses, so the
        /// keys stay in step.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Collected = stream.DeserializeBool("Collected");
            this.Index = stream.DeserializeInt("Index");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeBool("Collected", this.Collected);
            stream.SerializeInt("Index", this.Index);
        }
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
			// The parameter type is the competitor type that ExecuteCollectGirl wraps.
			list.Add(new uFrame.MVVM.ViewModelCommandInfo("CollectGirl", this.CollectGirl)
			{
			    ParameterType=typeof(CompetitorViewModel)
			});
		}

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
			// Neither value is a view model, collection or enum-cast value, so every flag is
			// false.
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CollectedProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_IndexProperty, false, false, false, false));
		}
	}
}
