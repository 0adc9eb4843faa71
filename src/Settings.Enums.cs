namespace Draterex
{
    /// <summary>
    /// Parsed by name from the "type" of each default setting; stored as its integer value.
    /// </summary>
    public enum SettingType
    {
        Bool,
        Number,
        String,
    }

    public enum SettingItemState
    {
        Idle,
    }
}
