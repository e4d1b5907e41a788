using System.Xml.Linq;
using NationalInstruments.MocCommon.Components.Compiler;

namespace NationalInstruments.VireoTarget.SystemModel
{
    /// <summary>
    /// Constants shared by the VireoBrowser System Model Catalog items.
    /// </summary>
    public static class VireoBrowserSystemModelCatalogConstants
    {
        public static readonly string VireoPlatformCatalogName = ComponentSubtypePlatformTypeConstants.VireoPlatform;
        /// <summary>
        /// This is the namespace-qualified form of the platform name. The catalog stores it as the
        /// target's PlatformType.
        /// </summary>
        public static readonly XName VireoPlatformCatalogXName = VireoBrowserSystemModelNamespaceSchema.XmlNamespace + VireoPlatformCatalogName;
    }
}
