namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Version
{
    /// <summary>
    /// Class for the version metadata
    /// </summary>
    internal class VersionMetadataConstants
    {
        /// <summary>
        /// Version constant
        /// </summary>
        internal const string Version = "Version";
    }
}
