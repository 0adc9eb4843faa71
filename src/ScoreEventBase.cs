namespace Draterex
{
    /// <summary>
    /// Plain data for a score event: who scored (Owner), what kind (Tag) and how many (Count).
    /// </summary>
    public class ScoreEventBase
    {
        private string _Owner;
        private string _Tag;
        private int _Count;

        public string Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }

        public string Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public int Count
        {
            get { return _Count; }
            set { _Count = value; }
        }
    }

    /// <summary>
    /// The concrete event type that ScoreService.ScoreEventHandler receives.
    /// </summary>
    public class ScoreEvent : ScoreEventBase
    {
    }
}
