namespace Draterex
{
    /// <summary>
    /// A level's race settings: its score limit and powerup count, and the girl and decal chosen
    /// before it opens.
    /// </summary>
    public class PRallySceneSettings : SceneSettings
    {
        public int MaxScore;
        public int MaxPowerups;
        public int GirlIndex;
        public int DecalIndex;
    }
}
