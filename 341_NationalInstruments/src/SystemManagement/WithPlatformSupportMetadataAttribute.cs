using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Attaches platform support metadata to an exported class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithPlatformSupportMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Creates the attribute with the given supported platforms.
        /// </summary>
        /// <param name="supportedPlatforms">The platforms that are supported.</param>
        public WithPlatformSupportMetadataAttribute(PlatformSupportType supportedPlatforms)
        {
            // The attribute allows multiple uses, so one class can carry several platform-support
            // values under the same metadata key.
            AddMetadataValue<PlatformSupportType>(PlatformSupportMetadataKeys.PlatformSupport, supportedPlatforms);
        }
    }
}
