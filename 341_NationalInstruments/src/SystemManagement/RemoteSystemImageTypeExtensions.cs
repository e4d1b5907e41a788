namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a set of extension methods on <see cref="RemoteSystemImageType"/>.
    /// </summary>
    public static class RemoteSystemImageTypeExtensions
    {
        /// <summary>
        /// Determines if the image type is a Legacy system image type.
        /// </summary>
        /// <param name="imageType">The type of system image.</param>
        /// <returns><see langword="true" /> if the type of system image is Legacy, otherwise <see langword="false" />.</returns>
        public static bool IsLegacySystemImage(this RemoteSystemImageType imageType)
        {
            // Grouped here so callers can test all three legacy kinds with one call.
            return imageType == RemoteSystemImageType.LegacySoftwareSet ||
                   imageType == RemoteSystemImageType.LegacyStartupApplication ||
                   imageType == RemoteSystemImageType.LegacyCustomInstallation;
        }
    }
}
