/*
 * Presents a LevelSelectManagerViewModel and, when _BindLevels is set, subscribes to its Levels
 * collection during Bind. Added and removed LevelViewModel items go to the virtual LevelsOnAdd and
 * LevelsOnRemove hooks, which do nothing here and are left for a subclass to override.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.Serialization;
namespace Draterex
{
    public partial class GirlSelectionBase : uFrame.MVVM.ViewBase  {
        [UFToggleGroup("Levels")]
		[UnityEngine.HideInInspector]
		public bool _BindLevels = true;
        
        public override string DefaultIdentifier {
             get {
                 return base.DefaultIdentifier;
             }
        }
        
		public override System.Type ViewModelType {
			get { return typeof (LevelSelectManagerViewModel); }
		}
		
        
 		public LevelSelectManagerViewModel LevelSelectManager {
			get {
				return ((LevelSelectManagerViewModel)(ViewModelObject));
			}
		}

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
		}

		public override void Bind() {
			base.Bind();

			if (_BindLevels)
			{
				// Clearing _BindLevels skips this subscription completely, so neither hook is
				// called for any change to Levels.
				uFrame.MVVM.Bindings.ViewBindings.BindCollection<LevelViewModel>(this, LevelSelectManager.Levels, LevelsOnAdd, LevelsOnRemove);
			}
		}

		public virtual void LevelsOnAdd(LevelViewModel arg1) {
		}

		public virtual void LevelsOnRemove(LevelViewModel arg1) {
		}
    }
}
