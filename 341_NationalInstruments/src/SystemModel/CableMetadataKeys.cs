using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A class that provides the keys to an CableMetadata instance.
    /// </summary>
    internal static class CableMetadataKeys
    {
        /// <summary>
        /// Readers and writers must use this exact name for the alias to be found.
        /// </summary>
        public static readonly XName AliasName = XName.Get("CableMetadata.AliasName", "http://www.ni.com/SystemDesigner/SystemModel");
    }
}
