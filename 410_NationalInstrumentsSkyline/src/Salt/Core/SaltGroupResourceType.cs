namespace NationalInstruments.Skyline.Salt.Core
{
    /// <summary>
    /// Resource type name of a group.
    /// </summary>
    public static class SaltGroupResourceType
    {
        /// <summary>
        /// Fixed resource type name used for group resources.
        /// </summary>
        public const string Type = "Group";
    }
}
