namespace Draterex
{
    /// <summary>
    /// Parsed by name from the "Type" of each input method; stored as its integer value.
    /// </summary>
    public enum InputType
    {
        Axis,
        UIButton,
        TouchHorizontal,
    }
}
