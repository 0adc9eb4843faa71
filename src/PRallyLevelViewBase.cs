/*
 * Presents one PRallyLevelViewModel. InitializeViewModel first copies two inspector-set values
 * into the view model. Bind then subscribes the model's Competitors, Name, Number, MaxScore and
 * Completed properties to virtual Changed hooks; each subscription has its own toggle and its own
 * only-when-changed flag. The Execute methods send SelectLevel and OpenLevel commands to the
 * model, always stamped with the model as sender. The hooks are empty here, so reacting to a
 * change happens in an overriding subclass.
 */
using UnityEngine;
using uFrame.Attributes;
using uFrame.IOC;
using uFrame.Kernel;
using uFrame.MVVM;
using UnityEngine.Serialization;
namespace Draterex
{
    public partial class PRallyLevelViewBase : uFrame.MVVM.ViewBase  {
        /// <summary>
        /// _Competitors and _MaxScore are the only serialized fields that InitializeViewModel
        /// copies into the view model; Name, Number and Completed get no starting value from this
        /// view.
        /// </summary>
        [UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public int _Competitors ; 

		[UFGroup("View Model Properties")]
		[UnityEngine.HideInInspector]
		[UnityEngine.SerializeField]
		public float _MaxScore ; 

		/// <summary>
		/// Each _Bind flag decides in Bind whether the matching view model property is subscribed;
		/// clearing it means the matching Changed hook is never called.
		/// </summary>
		[UFToggleGroup("Competitors")]
		[UnityEngine.HideInInspector]
		public bool _BindCompetitors = true;

		/// <summary>
		/// The OnlyWhenChanged flag is passed as the last argument to BindProperty;
		/// FormerlySerializedAs lets Unity load values saved under the older field name with a
		/// lowercase "only".
		/// </summary>
		[UFGroup("Competitors")]
		[UnityEngine.HideInInspector]
		[UnityEngine.Serialization.FormerlySerializedAs("_CompetitorsonlyWhenChanged")]
        [UnityEngine.SerializeField]
        protected bool _CompetitorsOnlyWhenChanged;	

		[UFToggleGroup("Name")]
		[UnityEngine.HideInInspector]
		public bool _BindName = true;

		[UFGroup("Name")]
		[UnityEngine.HideInInspector]
		[UnityEngine.Serialization.FormerlySerializedAs("_NameonlyWhenChanged")]
        [UnityEngine.SerializeField]
        protected bool _NameOnlyWhenChanged;	

		[UFToggleGroup("Number")]
		[UnityEngine.HideInInspector]
		public bool _BindNumber = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_NumberonlyWhenChanged")]
        [UFGroup("Number")]
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        protected bool _NumberOnlyWhenChanged;	

		[UFToggleGroup("MaxScore")]
		[UnityEngine.HideInInspector]
		public bool _BindMaxScore = true;

		[UFGroup("MaxScore")]
		[UnityEngine.HideInInspector]
		[UnityEngine.Serialization.FormerlySerializedAs("_MaxScoreonlyWhenChanged")]
        [UnityEngine.SerializeField]
        protected bool _MaxScoreOnlyWhenChanged;	

		[UFToggleGroup("Completed")]
		[UnityEngine.HideInInspector]
		public bool _BindCompleted = true;

		[UnityEngine.Serialization.FormerlySerializedAs("_CompletedonlyWhenChanged")]
        [UFGroup("Completed")]
        [UnityEngine.HideInInspector]
        [UnityEngine.SerializeField]
        protected bool _CompletedOnlyWhenChanged;	 
        
        public override string DefaultIdentifier {
             get {
                 return base.DefaultIdentifier;
             }
        }
        
		public override System.Type ViewModelType {
			get { return typeof (PRallyLevelViewModel); }
		}
		
        
 		public PRallyLevelViewModel PRallyLevel {
			get {
				return ((PRallyLevelViewModel)(ViewModelObject));
			}
		}

		protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
		{
			base.InitializeViewModel(model);
			// The cast throws if the model is not a PRallyLevelViewModel; the inspector values are
			// written only after base initialization has run.
			var typed = (PRallyLevelViewModel)model;

			typed.Competitors = this._Competitors;

			typed.MaxScore = this._MaxScore;

		}

		public override void Bind() {
			base.Bind();

			if (_BindCompetitors)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this,PRallyLevel.CompetitorsProperty,CompetitorsChanged, _CompetitorsOnlyWhenChanged);
			}

			if (_BindName)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<string>(this,PRallyLevel.NameProperty,NameChanged, _NameOnlyWhenChanged);
			}

			if (_BindNumber)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<int>(this,PRallyLevel.NumberProperty,NumberChanged, _NumberOnlyWhenChanged);
			}

			if (_BindMaxScore)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<float>(this,PRallyLevel.MaxScoreProperty,MaxScoreChanged, _MaxScoreOnlyWhenChanged);
			}

			if (_BindCompleted)
			{
				uFrame.MVVM.Bindings.ViewBindings.BindProperty<bool>(this,PRallyLevel.CompletedProperty,CompletedChanged, _CompletedOnlyWhenChanged);
			}
		}

		public virtual void CompetitorsChanged(int arg1) {
		}

		public virtual void NameChanged(string arg1) {
		}

		public virtual void NumberChanged(int arg1) {
		}

		public virtual void MaxScoreChanged(float arg1) {
		}

		public virtual void CompletedChanged(bool arg1) {
		}

		/// <summary>
		/// The parameterless Execute methods build a fresh command whose Sender is the bound view
		/// model and push it into that command's stream with OnNext.
		/// </summary>
		public virtual void ExecuteSelectLevel() {
			PRallyLevel.SelectLevel.OnNext(new SelectLevelCommand() {
				Sender = PRallyLevel				
			});
		}
		
		public virtual void ExecuteOpenLevel() {
			PRallyLevel.OpenLevel.OnNext(new OpenLevelCommand() {
				Sender = PRallyLevel				
			});
		}


		/// <summary>
		/// These overloads overwrite any Sender already set on the caller's command before pushing
		/// it, so the command always reports this view's model as its sender.
		/// </summary>
		public virtual void ExecuteSelectLevel(SelectLevelCommand command) {
		    command.Sender = this.PRallyLevel;
			PRallyLevel.SelectLevel.OnNext(command);
		}

		public virtual void ExecuteOpenLevel(OpenLevelCommand command) {
		    command.Sender = this.PRallyLevel;
			PRallyLevel.OpenLevel.OnNext(command);
		}

    }
}
