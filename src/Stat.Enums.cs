namespace Draterex
{
    /// <summary>
    /// How a stat event changes the stored value: add it, add one, keep the larger, keep the
    /// smaller, or only list it for analytics.
    /// </summary>
    public enum StatEventType
    {
        Additive,
        AddOne,
        ReplaceLower,
        ReplaceHigher,
        AnalyticsOnly,
    }

    /// <summary>
    /// The kind of value a stat event carries.
    /// </summary>
    public enum ValueType
    {
        Int,
        Float,
        Bool,
    }
}
