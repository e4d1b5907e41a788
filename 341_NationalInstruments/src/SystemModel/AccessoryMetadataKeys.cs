using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class that provides the keys to an AccessoryMetadata instance.
    /// </summary>
    internal static class AccessoryMetadataKeys
    {
        /// <summary>
        /// Readers and writers must both use this exact name and namespace, or stored tags will not
        /// be found.
        /// </summary>
        public static readonly XName AccessoryTags = XName.Get("AccessoryMetadata.AccessoryTags", "http://www.ni.com/SystemDesigner/SystemModel");
    }
}
