using System.Xml.Linq;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Keys used to store/retrieve hardware identifier metadata.
    /// </summary>
    internal static class HardwareIdentifierMetadataKeys
    {
        /// <summary>
        /// The product ID XName. <see cref="HardwareIdentifier.ProductId"/>
        /// </summary>
        public static readonly XName ProductId = XName.Get(nameof(HardwareIdentifierMetadata) + '.' + nameof(ProductId), "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The AlternateProductIds XName. <see cref="HardwareIdentifierMetadata.AlternateHardwareIdentifiers"/>
        /// </summary>
        public static readonly XName AlternateProductIds = XName.Get(nameof(HardwareIdentifierMetadata) + '.' + nameof(AlternateProductIds), "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The VendorId XName. <see cref="HardwareIdentifier.VendorId"/>
        /// </summary>
        public static readonly XName VendorId = XName.Get(nameof(HardwareIdentifierMetadata) + '.' + nameof(VendorId), "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The BusType XName. <see cref="HardwareIdentifier.BusType"/>
        /// </summary>
        public static readonly XName BusType = XName.Get(nameof(HardwareIdentifierMetadata) + '.' + nameof(BusType), "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The ModelName XName. <see cref="HardwareIdentifierMetadata.HardwareIdentifier"/>
        /// </summary>
        public static readonly XName ModelName = XName.Get(nameof(HardwareIdentifierMetadata) + '.' + nameof(ModelName), "http://www.vendor.example/SystemDesigner/SystemModel");

        /// <summary>
        /// The VendorName XName. <see cref="HardwareIdentifierMetadata.HardwareIdentifier"/>
        /// </summary>
        public static readonly XName VendorName = XName.Get(nameof(HardwareIdentifierMetadata) + '.' + nameof(VendorName), "http://www.vendor.example/SystemDesigner/SystemModel");
    }
}
