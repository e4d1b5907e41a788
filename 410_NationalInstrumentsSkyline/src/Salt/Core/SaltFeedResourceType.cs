namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Resource type name of a feed.
    /// </summary>
    public static class SaltFeedResourceType
    {
        /// <summary>
        /// Fixed resource type name used for feed resources.
        /// </summary>
        public const string Type = "Feed";
    }
}
