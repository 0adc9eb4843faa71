/*
 * Extends the powerup view model with a powerup type, kept as an enum, and a float range. Bind
 * creates both holders after the base ones, and the value accessors throw until then. Read and
 * Write carry the type as an int and the range as a float after the base values, and
 * FillProperties marks only the type with the enum-cast flag.
 */
namespace Draterex {
    
    
    public partial class PRallyPowerupViewModelBase : PowerupViewModel {
        
        private uFrame.MVVM.P<PowerupType> _TypeProperty;
        
        /// <summary>
        /// Range is a raw float; no unit or bounds are enforced here.
        /// </summary>
        private uFrame.MVVM.P<float> _RangeProperty;
        
        public PRallyPowerupViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator) {
        }
        
        public virtual uFrame.MVVM.P<PowerupType> TypeProperty {
            get {
                return this._TypeProperty;
            }
            set {
                this._TypeProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<float> RangeProperty {
            get {
                return this._RangeProperty;
            }
            set {
                this._RangeProperty = value;
            }
        }
        
        public override void Bind() {
            base.Bind();
            this._TypeProperty = new uFrame.MVVM.P<PowerupType>(this, "Type");
            this._RangeProperty = new uFrame.MVVM.P<float>(this, "Range");
        }
        
        public virtual PowerupType Type {
            get {
                return this.TypeProperty.Value;
            }
            set {
                this.TypeProperty.Value = value;
            }
        }
        
        public virtual float Range {
            get {
                return this.RangeProperty.Value;
            }
            set {
                this.RangeProperty.Value = value;
            }
        }
        
        public override void Read(ISerializerStream stream) {
            base.Read(stream);
            // The int from the stream is cast to PowerupType with no range check, so unknown
            // values pass through unchanged.
            this.Type = ((PowerupType)(stream.DeserializeInt("Type")));
            this.Range = stream.DeserializeFloat("Range");
        }
        
        public override void Write(ISerializerStream stream) {
            base.Write(stream);
            // Cast to int to match Read, so renumbering PowerupType members changes what saved
            // values read back as.
            stream.SerializeInt("Type", ((int)(this.Type)));
            stream.SerializeFloat("Range", this.Range);
        }
        /// <summary>
        /// Adds no commands, passing the inherited list through.
        /// </summary>
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
			base.FillCommands(list);
		}

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
			base.FillProperties(list);
			// Third flag set for Type, the value serialized through an int cast, as with Color on
			// the competitor.
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_TypeProperty, false, false, true, false));
			list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_RangeProperty, false, false, false, false));
		}
	}
}
