// --------------------------------------------
// uFrame : uFrame
// --------------------------------------------
//   DO NOT MODIFY THIS FILE AS ANY CHANGES WILL
//   BE LOST. IF YOU NEED TO MODIFY THIS
//   FILE, THEN YOU MUST COPY THIS FILE INTO
//   ANOTHER LOCATION WITHIN THE AN EDITOR FOLDER
//   AND RENAME THE CLASS.
//
//   THIS FILE WILL BE REGENERATED AGAIN WHENEVER YOU
//   RUN Tools > uFrame > Generate Code
// --------------------------------------------
namespace Draterex
{
    using UnityEngine;
	using uFrame.Attributes;
    using System.Linq;
	using System;
	using System.Collections.Generic;
	using uFrame.IOC;
	using UniRx;
    using uFrame.MVVM;
	using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using uFrame.Serialization;
	
	/// <summary>
	/// Generated base holding the state of one on-screen button. Views bind to the reactive Active
	/// and Value properties, and InputService hands the same instance to every view asking with the
	/// same identifier and owner.
	/// </summary>
	public class InputButtonViewModelBase : ViewModel
	{
		
			private P<System.Boolean> _ActiveProperty;
		
			private P<System.Single> _ValueProperty;

			/// <summary>
			/// An active button e.g. down at the moment
			/// </summary>
            public InputButtonViewModelBase(
				uFrame.Kernel.IEventAggregator aggregator) 
				: base(aggregator)
            {
            }
			
			public virtual P<System.Boolean> ActiveProperty
			{
				get { return _ActiveProperty;  }
				set { _ActiveProperty = value;  }
			}
			
			public virtual P<System.Single> ValueProperty
			{
				get { return _ValueProperty;  }
				set { _ValueProperty = value;  }
			}
			
		    /// <summary>
		    /// An active button e.g. down at the moment
		    /// </summary>
			public virtual System.Boolean Active
			{
				get { return ActiveProperty.Value; }
				set { ActiveProperty.Value = value; }
			}
			
			public virtual System.Single Value
			{
				get { return ValueProperty.Value; }
				set { ValueProperty.Value = value; }
			}
			
				/// <summary>
				/// Binds this instance.
				/// </summary>
			public override void Bind ()
			{
				base.Bind();
				// The properties are created here, not in the constructor. Until Bind has run,
				// Active and Value go through null backing fields.
				_ActiveProperty = new P<System.Boolean>(this, "Active");
				_ValueProperty = new P<System.Single>(this, "Value");
			}
			
				/// <summary>
				/// Reads the properties for this instance using a serializer.
				/// </summary>
				/// <param name="stream">The serializer to read from.</param>
			public override void Read (ISerializerStream stream)
			{
				base.Read(stream);
				// Read and Write must use the same keys, "Active" and "Value". If one side renames
				// a key, that value is lost on load.
				Active = stream.DeserializeBool("Active");
				Value = stream.DeserializeFloat("Value");
			}

			/// <summary>
			/// Writes the properties for this instance using a serializer.
			/// </summary>
            /// <param name="stream">The serializer to read from.</param>
			public override void Write (ISerializerStream stream)
			{
				base.Write(stream);
				stream.SerializeBool("Active", Active);
				stream.SerializeFloat("Value", Value);
			} 
			
			protected override void FillCommands(List<ViewModelCommandInfo> list)
			{
				base.FillCommands(list);
			}
			
			protected override void FillProperties(List<ViewModelPropertyInfo> list)
			{
				base.FillProperties(list);
				
				list.Add(new ViewModelPropertyInfo(_ActiveProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_ValueProperty, false, false, false, false));
			}
	}
	
	
	
	/// <summary>
	/// Concrete type used for every button. Put extensions here rather than in the base, which is
	/// regenerated.
	/// </summary>
	public class InputButtonViewModel : InputButtonViewModelBase
	{
        public InputButtonViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
