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
	/// Generated view model for one level: configured values, completion flag, settings, and the
	/// SelectLevel and OpenLevel commands handled by LevelController.
	/// </summary>
	public class LevelViewModelBase : ViewModel
	{
		
			private P<System.String> _NameProperty;
		
			private P<System.Int32> _NumberProperty;
		
			private P<System.Boolean> _CompletedProperty;
		
			private P<System.String> _GroupProperty;
		
			private P<System.String> _SceneNameProperty;
		
			private P<SceneSettings> _SettingsProperty;
		
		
		/// <summary>
		/// Signals are created in Bind. ExecuteSelectLevel and ExecuteOpenLevel go through null
		/// before then.
		/// </summary>
		private Signal<SelectLevelCommand> _SelectLevel;
		
		private Signal<OpenLevelCommand> _OpenLevel;

        /// <summary>
        /// Information relating to a Level
        /// </summary>
            public LevelViewModelBase(
				uFrame.Kernel.IEventAggregator aggregator) 
				: base(aggregator)
            {
            }
			
			public virtual P<System.String> NameProperty
			{
				get { return _NameProperty;  }
				set { _NameProperty = value;  }
			}
			
			public virtual P<System.Int32> NumberProperty
			{
				get { return _NumberProperty;  }
				set { _NumberProperty = value;  }
			}
			
			public virtual P<System.Boolean> CompletedProperty
			{
				get { return _CompletedProperty;  }
				set { _CompletedProperty = value;  }
			}
			
			public virtual P<System.String> GroupProperty
			{
				get { return _GroupProperty;  }
				set { _GroupProperty = value;  }
			}
			
			public virtual P<System.String> SceneNameProperty
			{
				get { return _SceneNameProperty;  }
				set { _SceneNameProperty = value;  }
			}
			
			public virtual P<SceneSettings> SettingsProperty
			{
				get { return _SettingsProperty;  }
				set { _SettingsProperty = value;  }
			}
        
		
		/// <summary>
		/// Select this Level
		/// </summary>
		public virtual Signal<SelectLevelCommand> SelectLevel
		{
			get
			{
				return _SelectLevel;
			}
			set
			{
				_SelectLevel = value;
			}
		}
		/// <summary>
		/// Open and Load this level
		/// </summary>
		public virtual Signal<OpenLevelCommand> OpenLevel
		{
			get
			{
				return _OpenLevel;
			}
			set
			{
				_OpenLevel = value;
			}
		}
		
				/// <summary>
				/// The name of the Level
				/// </summary>
			public virtual System.String Name
			{
				get { return NameProperty.Value; }
				set { NameProperty.Value = value; }
			}
			
				/// <summary>
				/// The level number in the group
				/// </summary>
			public virtual System.Int32 Number
			{
				// Comes from the configured "number" field. It can differ from the level's
				// position in the service list.
				get { return NumberProperty.Value; }
				set { NumberProperty.Value = value; }
			}
			
				/// <summary>
				/// Has this level been completed
				/// </summary>
			public virtual System.Boolean Completed
			{
				// At creation, set from whether the saved pass key exists. PassedLevel sets it to
				// true.
				get { return CompletedProperty.Value; }
				set { CompletedProperty.Value = value; }
			}
			
				/// <summary>
				/// The group this level belongs to
				/// </summary>
			public virtual System.String Group
			{
				get { return GroupProperty.Value; }
				set { GroupProperty.Value = value; }
			}
			
				/// <summary>
				/// The name of the scene in this level
				/// </summary>
			public virtual System.String SceneName
			{
				get { return SceneNameProperty.Value; }
				set { SceneNameProperty.Value = value; }
			}
			
				/// <summary>
				/// Settings related to this level
				/// </summary>
			public virtual SceneSettings Settings
			{
				get { return SettingsProperty.Value; }
				set { SettingsProperty.Value = value; }
			}
        
		
				/// <summary>
				/// Binds this instance.
				/// </summary>
		public override void Bind ()
		{
			base.Bind();
			// All signals and properties exist only after Bind. Reading Name, Settings or any
			// other property before that dereferences null.
			SelectLevel = new Signal<SelectLevelCommand>(this); 
			OpenLevel = new Signal<OpenLevelCommand>(this); 
			_NameProperty = new P<System.String>(this, "Name");
			_NumberProperty = new P<System.Int32>(this, "Number");
			_CompletedProperty = new P<System.Boolean>(this, "Completed");
			_GroupProperty = new P<System.String>(this, "Group");
			_SceneNameProperty = new P<System.String>(this, "SceneName");
			_SettingsProperty = new P<SceneSettings>(this, "Settings");
		}
		
        /// <summary>
        /// Execute the command SelectLevel
        /// </summary>
		public virtual void ExecuteSelectLevel()
		{
		        // Each execution sends a new, empty command. The controller finds the level
		        // through the command's Sender.
		        SelectLevel.OnNext(new SelectLevelCommand());
		}
        /// <summary>
        /// Execute the command OpenLevel
        /// </summary>
		public virtual void ExecuteOpenLevel()
		{
		        OpenLevel.OnNext(new OpenLevelCommand());
		}
        
				/// <summary>
				/// Reads the properties for this instance using a serializer.
				/// </summary>
				/// <param name="stream">The serializer to read from.</param>
			public override void Read (ISerializerStream stream)
			{
				base.Read(stream);
				// Only Number and Completed are serialized. Name, Group, SceneName and Settings
				// keep whatever they held before Read.
				Number = stream.DeserializeInt("Number");
				Completed = stream.DeserializeBool("Completed");
			}

			/// <summary>
			/// Writes the properties for this instance using a serializer.
			/// </summary>
            /// <param name="stream">The serializer to read from.</param>
			public override void Write (ISerializerStream stream)
			{
				base.Write(stream);
				// Keys must match those in Read, or the values come back as defaults.
				stream.SerializeInt("Number", Number);
				stream.SerializeBool("Completed", Completed);
			}  
			
			protected override void FillCommands(List<ViewModelCommandInfo> list)
			{
				base.FillCommands(list);
				// ParameterType void marks both commands as taking no argument.
				list.Add(new ViewModelCommandInfo("SelectLevel", SelectLevel){
				    	ParameterType = typeof(void)});
				list.Add(new ViewModelCommandInfo("OpenLevel", OpenLevel){
				    	ParameterType = typeof(void)});
			}
			
			protected override void FillProperties(List<ViewModelPropertyInfo> list)
			{
				base.FillProperties(list);
				
				list.Add(new ViewModelPropertyInfo(_NameProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_NumberProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_CompletedProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_GroupProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_SceneNameProperty, false, false, false, false));
				list.Add(new ViewModelPropertyInfo(_SettingsProperty, false, false, false, false));
			}
	}
	
	
	
	public class LevelViewModel : LevelViewModelBase
	{
        public LevelViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
