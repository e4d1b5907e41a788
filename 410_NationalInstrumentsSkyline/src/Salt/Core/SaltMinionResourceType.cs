namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Resource type name of a minion.
    /// </summary>
    public static class SaltMinionResourceType
    {
        /// <summary>
        /// Fixed resource type name used for minion resources.
        /// </summary>
        public const string Type = "Minion";
    }
}
