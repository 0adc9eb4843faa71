using System;
using uFrame.Kernel;
using System.Collections.Generic;
using uFrame.IOC;
namespace Draterex
{
	/// <summary>
	/// Observable score state for one owner, holding a total, a multiplier and parallel lists of
	/// tags, per-tag scores and multipliers.
	/// </summary>
	public class ScoreViewModelBase : uFrame.MVVM.ViewModel
	{
        private uFrame.MVVM.P<System.String> _OwnerProperty;
        private uFrame.MVVM.P<System.Int32> _ScoreProperty;
        private uFrame.MVVM.P<System.Single> _CurrentMultiplierProperty;
        private uFrame.MVVM.ModelCollection<System.Int32> _Scores;
        private uFrame.MVVM.ModelCollection<System.Single> _Multipliers;
        private uFrame.MVVM.ModelCollection<System.String> _Tags;

        public ScoreViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : base (aggregator) { 
        }

        public virtual uFrame.MVVM.P<System.String> OwnerProperty
        {
            get { return _OwnerProperty; }
            set { _OwnerProperty = value; }
        }

        public virtual uFrame.MVVM.P<System.Int32> ScoreProperty
        {
            get { return _ScoreProperty; }
            set { _ScoreProperty = value; }
        }

        public virtual uFrame.MVVM.P<System.Single> CurrentMultiplierProperty
        {
            get { return _CurrentMultiplierProperty; }
            set { _CurrentMultiplierProperty = value; }
        }

        /// <summary>
        /// Owner, Score and CurrentMultiplier pass through to their P&lt;&gt; properties. They
        /// throw if called before Bind creates those properties.
        /// </summary>
        public virtual System.String Owner
        {
            get
            {
                return OwnerProperty.Value;
            }
            set
            {
                OwnerProperty.Value = value;
            }
        }

        public virtual System.Int32 Score
        {
            get
            {
                return ScoreProperty.Value;
            }
            set
            {
                ScoreProperty.Value = value;
            }
        }

        public virtual System.Single CurrentMultiplier
        {
            get
            {
                return CurrentMultiplierProperty.Value;
            }
            set
            {
                CurrentMultiplierProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<System.Int32> Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }

        public virtual uFrame.MVVM.ModelCollection<System.Single> Multipliers
        {
            get { return _Multipliers; }
            set { _Multipliers = value; }
        }

        public virtual uFrame.MVVM.ModelCollection<System.String> Tags
        {
            get { return _Tags; }
            set { _Tags = value; }
        }

        /// <summary>
        /// Creates every observable property and collection. Any access to the properties before
        /// this runs hits null.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            // Each name string has to match the property name for uFrame bindings and
            // serialization.
            _OwnerProperty = new uFrame.MVVM.P<System.String>(this, "Owner");
            _ScoreProperty = new uFrame.MVVM.P<System.Int32>(this, "Score");
            _CurrentMultiplierProperty = new uFrame.MVVM.P<System.Single>(this, "CurrentMultiplier");
            _Scores = new uFrame.MVVM.ModelCollection<System.Int32>(this, "Scores");
            _Multipliers = new uFrame.MVVM.ModelCollection<System.Single>(this, "Multipliers");
            _Tags = new uFrame.MVVM.ModelCollection<System.String>(this, "Tags");
        }

        /// <summary>
        /// Only Score and CurrentMultiplier are read. Owner and the collections are not restored
        /// from a stream.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Score = stream.DeserializeInt("Score");
            CurrentMultiplier = stream.DeserializeFloat("CurrentMultiplier");
        }

        /// <summary>
        /// Must write exactly the keys that Read expects, using the same names and types.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeInt("Score",Score);
            stream.SerializeFloat("CurrentMultiplier",CurrentMultiplier);
        }

        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        /// <summary>
        /// The second flag is true only for the three collections, which marks them as collections
        /// rather than single values.
        /// </summary>
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_OwnerProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_ScoreProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_CurrentMultiplierProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Scores, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Multipliers, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(_Tags, false, true, false, false));
        }
	}
}
