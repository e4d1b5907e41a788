namespace NationalInstruments.SystemModel
{
    using System.Xml.Linq;

    /// <summary>
    /// Provides common <see cref="XName"/> objects for metadata attributes relating to Internals.
    /// </summary>
    public static class InternalsMetadataKeys
    {
        /// <summary>
        /// The Internals kind.
        /// </summary>
        public static readonly XName InternalsKind = XName.Get(
            "InternalsMetadata.InternalsKind",
            "http://www.vendor.example/SystemDesigner/SystemModel");
    }
}
