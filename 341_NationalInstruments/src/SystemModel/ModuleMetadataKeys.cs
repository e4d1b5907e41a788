namespace NationalInstruments.SystemModel
{
    using System.Xml.Linq;

    /// <summary>
    /// Provides common <see cref="XName"/> objects for metadata attributes relating to modules.
    /// </summary>
    internal static class ModuleMetadataKeys
    {
        /// <summary>
        /// The module connector kind.
        /// </summary>
        public static readonly XName ModuleConnectorKind = XName.Get(
            "ModuleMetadata.ModuleConnectorKind",
            "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The module connector name.
        /// </summary>
        public static readonly XName ModuleConnectorName = XName.Get(
            "ModuleMetadata.ModuleConnectorName",
            "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The module slot span.
        /// </summary>
        public static readonly XName ModuleSlotSpan = XName.Get(
            "ModuleMetadata.ModuleSlotSpan",
            "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The module connector offset.
        /// </summary>
        public static readonly XName ModuleConnectorOffset = XName.Get(
            "ModuleMetadata.ModuleConnectorOffset",
            "http://www.vendor.example/SystemDesigner/SystemModel");
    }
}
