/*
 * Holds a character's name, gender, level, experience and experience needed, each in an observable
 * P<T> that Bind creates. The plain accessors read and write the Value of those observables. Read
 * and Write move the same five values to and from a serializer stream under matching keys.
 * FillProperties reports the observables to the framework. Bind must run before any accessor, Read
 * or Write, because the backing fields start out null.
 */
using uFrame.MVVM;
using UnityEngine;
using uFrame.Kernel;
using System.Collections.Generic;
using uFrame.IOC;

namespace Draterex
{
    public class CharacterViewModelBase : ViewModel
    {
		/// <summary>
		/// Backing observables; each stays null until Bind assigns it or a property setter replaces
		/// it.
		/// </summary>
		private P<string> _NameProperty;
		private P<string> _GenderProperty;
		private P<int> _LevelProperty;
		private P<int> _ExperienceProperty;
		private P<int> _ExperienceNeededProperty;

		public CharacterViewModelBase(IEventAggregator aggregator) : base(aggregator)
        {
        }

        /// <summary>
        /// Replacing the observable changes what the plain Name accessor reads and writes. A
        /// property list that FillProperties filled earlier still holds the old object.
        /// </summary>
        public virtual P<string> NameProperty
        {
            get
            {
                return _NameProperty;
            }
            set
            {
                _NameProperty = value;
            }
        }

        public virtual P<string> GenderProperty
        {
            get
            {
                return _GenderProperty;
            }
            set
            {
                _GenderProperty = value;
            }
        }

        public virtual P<int> LevelProperty
        {
            get
            {
                return _LevelProperty;
            }
            set
            {
                _LevelProperty = value;
            }
        }

        public virtual P<int> ExperienceProperty
        {
            get
            {
                return _ExperienceProperty;
            }
            set
            {
                _ExperienceProperty = value;
            }
        }

        public virtual P<int> ExperienceNeededProperty
        {
            get
            {
                return _ExperienceNeededProperty;
            }
            set
            {
                _ExperienceNeededProperty = value;
            }
        }

        /// <summary>
        /// Throws NullReferenceException before Bind, because NameProperty is still null unless its
        /// setter ran or a subclass overrides it.
        /// </summary>
        public virtual string Name
        {
            get { return NameProperty.Value; }
            set { NameProperty.Value = value; }
        }
        public virtual string Gender
        {
            get { return GenderProperty.Value; }
            set { GenderProperty.Value = value; }
        }
        public virtual int Level
        {
            get { return LevelProperty.Value; }
            set { LevelProperty.Value = value; }
        }
        public virtual int Experience
        {
            get { return ExperienceProperty.Value; }
            set { ExperienceProperty.Value = value; }
        }
        public virtual int ExperienceNeeded
        {
            get { return ExperienceNeededProperty.Value; }
            set { ExperienceNeededProperty.Value = value; }
        }


        /// <summary>
        /// base.Bind runs first. Each call then builds five new observables, so calling Bind again
        /// drops the old ones along with their current values.
        /// </summary>
        public override void Bind()
        {
            base.Bind();
            _NameProperty = new P<string>(this, "Name");
            _GenderProperty = new P<string>(this, "Gender");
            _LevelProperty = new P<int>(this, "Level");
            _ExperienceProperty = new P<int>(this, "Experience");
            _ExperienceNeededProperty = new P<int>(this, "ExperienceNeeded");
        }

        /// <summary>
        /// Keys and types must mirror Write exactly. For example, a stream written with Level 3
        /// reads back through DeserializeInt("Level") into LevelProperty.Value.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            Name = stream.DeserializeString("Name");
            Gender = stream.DeserializeString("Gender");
            Level = stream.DeserializeInt("Level");
            Experience = stream.DeserializeInt("Experience");
            ExperienceNeeded = stream.DeserializeInt("ExperienceNeeded");
        }

        /// <summary>
        /// Writes base state first, then the five fields in the same order that Read consumes them.
        /// </summary>
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeString("Name", Name);
            stream.SerializeString("Gender", Gender);
            stream.SerializeInt("Level", Level);
            stream.SerializeInt("Experience", Experience);
            stream.SerializeInt("ExperienceNeeded", ExperienceNeeded);
        }

        /// <summary>
        /// Adds no commands beyond those of the base class.
        /// </summary>
        protected override void FillCommands(List<ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
        }

        /// <summary>
        /// Each observable is listed once, through its backing field, and all four flags are false
        /// for all five.
        /// </summary>
        protected override void FillProperties(List<ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new ViewModelPropertyInfo(_NameProperty,false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_GenderProperty,false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_LevelProperty,false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExperienceProperty,false, false, false, false));
            list.Add(new ViewModelPropertyInfo(_ExperienceNeededProperty,false, false, false, false));
        }

    }
}
