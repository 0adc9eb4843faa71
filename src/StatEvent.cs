namespace Draterex
{
    /// <summary>
    /// A stat to record: its name, value and value type, how it changes the stored value
    /// (Function), whether it is kept for the session first, and extra information.
    /// </summary>
    public class StatEvent
    {
        private string _Name;
        private float _Value;
        private ValueType _ValueType;
        private StatEventType _Function;
        private bool _Session;
        private string _ExtraInfo;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public float Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public ValueType ValueType
        {
            get { return _ValueType; }
            set { _ValueType = value; }
        }

        public StatEventType Function
        {
            get { return _Function; }
            set { _Function = value; }
        }

        public bool Session
        {
            get { return _Session; }
            set { _Session = value; }
        }

        public string ExtraInfo
        {
            get { return _ExtraInfo; }
            set { _ExtraInfo = value; }
        }
    }

    /// <summary>
    /// The concrete event type that StatService.StatCollectionActivationHandler receives.
    /// </summary>
    public class StatCollectionActivation : StatCollectionActivationBase
    {
    }
}
