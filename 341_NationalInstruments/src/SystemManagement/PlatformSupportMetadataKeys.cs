using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Metadata keys related to the PlatformSupport metadata.
    /// </summary>
    internal static class PlatformSupportMetadataKeys
    {
        /// <summary>
        /// Namespaced key; the same name and namespace must be used wherever this metadata is
        /// written or read.
        /// </summary>
        public static readonly XName PlatformSupport = XName.Get(@"PlatformSupportMetadata.PlatformSupport", "http://www.vendor.example/SystemDesigner/SystemModel");
    }
}
