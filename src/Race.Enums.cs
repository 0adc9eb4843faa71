namespace Draterex
{
    /// <summary>
    /// The first three are the usable powerups (drawn at random, and each the index of its icon
    /// under the skill button); the names are keys of "Skills".
    /// </summary>
    public enum PowerupType
    {
        Push,
        Speed,
        Steal,
        PickUp,
    }

    /// <summary>
    /// The player is Red; AI driver i takes (CompetitorColor)i. The lower-case name picks the car
    /// material.
    /// </summary>
    public enum CompetitorColor
    {
        Red,
        Blue,
        Yellow,
        Green,
    }

    public enum Collisions
    {
        Front,
        Back,
        Side,
    }
}
