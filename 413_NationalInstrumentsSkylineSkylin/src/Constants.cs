namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Contains constants for Tag Service.
    /// </summary>
    public static class TagConstants
    {
        /// <summary>
        /// Permission required to create tags.
        /// </summary>
        public const string CreateTagPrivilege = "tag:CreateTagMetadata";

        /// <summary>
        /// Permission required to read tags.
        /// </summary>
        public const string ReadTagPrivilege = "tag:QueryTagValue";

        /// <summary>
        /// Permission required to write tags.
        /// </summary>
        public const string WriteTagPrivilege = "tag:UpdateTagValue";

        /// <summary>
        /// Permission required to update tags.
        /// </summary>
        public const string UpdateTagPrivilege = "tag:UpdateTagMetadata";

        /// <summary>
        /// Permission required to delete tags.
        /// </summary>
        public const string DeleteTagPrivilege = "tag:DeleteTagMetadata";

        /// <summary>
        /// Permission required to create TagHistory.
        /// </summary>
        public const string CreateTagHistoryPrivilege = "taghistory:Create";

        /// <summary>
        /// Permission required to delete TagHistory.
        /// </summary>
        public const string DeleteTagHistoryPrivilege = "taghistory:Delete";

        /// <summary>
        /// Tag instance resource type.
        /// </summary>
        public static readonly string ResourceType = "Tag";

        /// <summary>
        /// The maximum take of a tag metadata query.
        /// </summary>
        public static readonly int MetadataQueryMaxTake = 100000;

        /// <summary>
        /// The maximum number of characters for a user-specified tag path.
        /// </summary>
        public static readonly int MaxTagPathLength = 500;
    }

    /// <summary>
    /// Contains constants for Test Monitor Service.
    /// </summary>
    public static class TestMonitorConstants
    {
        /// <summary>
        /// Test instance resource type.
        /// </summary>
        public static readonly string AlarmResourceType = "Test";
    }
}
