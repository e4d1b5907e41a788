namespace NationalInstruments.Skyline.Salt.Core.Groups
{
    /// <summary>
    /// Centralized location for the metadata keys of group objects.
    /// </summary>
    internal class GroupMetadataConstants
    {
        /// <summary>
        /// The last updated timestamp key
        /// </summary>
        internal const string LastUpdatedTimestampKey = "last_updated_timestamp";

        /// <summary>
        /// The group name key
        /// </summary>
        internal const string Name = "name";
    }
}
