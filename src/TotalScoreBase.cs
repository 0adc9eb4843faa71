using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using uFrame;
using uFrame.Kernel;
using uFrame.MVVM;
using Draterex;
using uFrame.MVVM.Bindings;


namespace Draterex
{
    /// <summary>
    /// A view bound to a ScoreViewModel that calls ScoreChanged when the total changes.
    /// </summary>
    public class TotalScoreBase : uFrame.MVVM.ViewBase
    {
      /// <summary>
      /// These inspector fields seed the model in InitializeViewModel, before any binding happens.
      /// </summary>
      [HideInInspector][SerializeField][UFGroup("View Model Properties")]
public string _Owner;
[HideInInspector][UFGroup("View Model Properties")][SerializeField]
public int _Score;
[UFGroup("View Model Properties")][HideInInspector][SerializeField]
public float _CurrentMultiplier;
/// <summary>
/// FormerlySerializedAs keeps values saved under the old field name.
/// </summary>
[UFGroup("Score")][UnityEngine.Serialization.FormerlySerializedAs("_ScoreonlyWhenChanged")][HideInInspector][SerializeField]
protected bool _ScoreOnlyWhenChanged;
[HideInInspector][UFToggleGroup("Score")]
public bool _BindScore = true;

     public TotalScoreBase () { 
     } 
        public override string DefaultIdentifier
        {
            get { return base.DefaultIdentifier; }
        }

        public override System.Type ViewModelType
        {
            get { return typeof (ScoreViewModel); }
        }

        public ScoreViewModel Score
        {
            get { return (ScoreViewModel) this.ViewModelObject; }
        }

        /// <summary>
        /// Runs only when the view creates its own model. It copies the inspector values into that
        /// model.
        /// </summary>
        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
            var typedViewModel = (ScoreViewModel)model;
            typedViewModel.Owner = _Owner;
            typedViewModel.Score = _Score;
            typedViewModel.CurrentMultiplier = _CurrentMultiplier;
        }

        public override void Bind()
        {
            base.Bind();
            // When _ScoreOnlyWhenChanged is true, the callback fires on changes only and not for
            // the current value.
            if (_BindScore)
            {
                this.BindProperty(Score.ScoreProperty, ScoreChanged, _ScoreOnlyWhenChanged);
            }

        }

        public virtual void ScoreChanged(int arg1)
        {
        }
    }
}
