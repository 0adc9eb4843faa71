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
	using System.Collections.Generic;
	using uFrame.IOC;
	using UniRx;
    using uFrame.MVVM;
	using uFrame.MVVM.Services;
    using uFrame.Kernel;
    using uFrame.Serialization;
	
	/// <summary>
	/// Generated view model holding the levels offered for selection.
	/// </summary>
	public class LevelSelectManagerViewModelBase : ViewModel
	{
		
		private ModelCollection<LevelViewModel> _Levels;
		/// <summary>
		/// A Manager for choosing levels
		/// </summary>
        public LevelSelectManagerViewModelBase(
				uFrame.Kernel.IEventAggregator aggregator) 
				: base(aggregator)
            {
            }
		
		public virtual ModelCollection<LevelViewModel> Levels
		{
		    get
		    {
		        return _Levels;
		    }
            set
            {
		        _Levels = value;
            }
		}
		
				/// <summary>
				/// Binds this instance.
				/// </summary>
		public override void Bind ()
		{
			base.Bind ();
			// The collection is created only in Bind. Before that, Levels is null.
			_Levels = new ModelCollection<LevelViewModel>(this, "Levels");
		}
		
				/// <summary>
				/// Reads the properties for this instance using a serializer.
				/// </summary>
				/// <param name="stream">The serializer to read from.</param>
		public override void Read (ISerializerStream stream)
		{
			base.Read (stream);
			
			// Levels are read and written only in deep serialization. A shallow load leaves the
			// current collection untouched.
			if (stream.DeepSerialize)
			{
				// Cleared first, so a load replaces the levels instead of appending to them.
				Levels.Clear();
				Levels.AddRange(stream.DeserializeObjectArray<LevelViewModel>("Levels"));
			}
			
		}

		/// <summary>
		/// Writes the properties for this instance using a serializer.
		/// </summary>
        /// <param name="stream">The serializer to read from.</param>
		public override void Write (ISerializerStream stream)
		{
			base.Write (stream);
			
			if (stream.DeepSerialize)
			{
				stream.SerializeArray<LevelViewModel>("Levels", Levels);
			}
		} 
		
		protected override void FillCommands(List<ViewModelCommandInfo> list)
		{
			base.FillCommands(list);
		}
		
		protected override void FillProperties(List<ViewModelPropertyInfo> list)
		{
			base.FillProperties(list);
			
			
			list.Add(new ViewModelPropertyInfo(_Levels,true, true, false, false));
		}
	}
	
	
	
	public class LevelSelectManagerViewModel : LevelSelectManagerViewModelBase
	{
        public LevelSelectManagerViewModel(IEventAggregator aggregator) : base(aggregator)
        {
        }
    }
}
