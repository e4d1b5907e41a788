using System.Xml.Linq;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Well-known platform types.
    /// </summary>
    public static class PlatformTypeConstants
    {
        /// <summary>
        /// The host platform type.
        /// </summary>
        public static readonly string HostPlatform = ComponentSubtypePlatformTypeConstants.HostPlatform;

        /// <summary>
        /// The qualified name of the host platform type.
        /// </summary>
        public static readonly XName HostPlatformXName = (XNamespace)SystemModelNamespaceSchema.XmlNamespace + HostPlatform;
    }
}
