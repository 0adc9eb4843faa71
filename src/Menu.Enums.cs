namespace Draterex
{
    /// <summary>
    /// What a transition button does with its target menu.
    /// </summary>
    public enum MenuTransitionType
    {
        Add,
        Replace,
        Close,
        PopUp,
    }

    /// <summary>
    /// Which menu still animates when the whole stack is disabled; None animates nothing.
    /// </summary>
    public enum MenuDisableType
    {
        None,
        AnimateStack,
        AnimateFirst,
    }
}
