namespace Releases.Scripts
{
    /// <summary>
    /// The player level formula read from xml/levels: threshold = A*(level+Z)^Pow + B*level + C.
    /// </summary>
    [System.Serializable]
    public class PlayerLevelsInfo
    {
        public int levelAMod;
        public int levelBMod;
        public int levelCMod;
        public int levelZMod;
        public int levelPow;
    }
}
