/*
 * Adds two observable numbers to the level view model: a competitor count as an int and a maximum
 * score as a float. Bind creates both holders after base.Bind, and the value accessors dereference
 * them, so they throw until Bind has run. Read and Write move both values after the base ones
 * under keys equal to the holder names, and FillProperties registers them; no commands are added.
 */
namespace Draterex {
    
    
    public partial class PRallyLevelViewModelBase : LevelViewModel {
        
        /// <summary>
        /// Competitors is a stored count only; nothing here ties it to how many competitor view
        /// models exist or keeps it non-negative.
        /// </summary>
        private uFrame.MVVM.P<int> _CompetitorsProperty;
        
        private uFrame.MVVM.P<float> _MaxScoreProperty;
        
        public PRallyLevelViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<int> CompetitorsProperty {
            get {
                return this._CompetitorsProperty;
            }
            set {
                this._CompetitorsProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<float> MaxScoreProperty {
            get {
                return this._MaxScoreProperty;
            }
            set {
                this._MaxScoreProperty = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._CompetitorsProperty = new uFrame.MVVM.P<int>(this, "Competitors");
            this._MaxScoreProperty = new uFrame.MVVM.P<float>(this, "MaxScore");
        }
        
        public virtual int Competitors {
            get {
                return this.CompetitorsProperty.Value;
            }
            set {
                this.CompetitorsProperty.Value = value;
            }
        }
        
        public virtual float MaxScore {
            get {
                return this.MaxScoreProperty.Value;
            }
            set {
                this.MaxScoreProperty.Value = value;
            }
        }
        
        /// <summary>
        /// Key order mirrors Write: base values, then Competitors, then MaxScore.
        /// </summary>
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            this.Competitors = stream.DeserializeInt("Competitors");
            this.MaxScore = stream.DeserializeFloat("MaxScore");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            stream.SerializeInt("Competitors", this.Competitors);
            stream.SerializeFloat("MaxScore", this.MaxScore);
        }
        /// <summary>
        /// Only forwards to the base, so the command list is exactly the inherited one.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
		}

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
			// Both are plain scalars, so every flag is false.
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CompetitorsProperty, false, false, false, false));
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_MaxScoreProperty, false, false, false, false));
		}

	}
}
