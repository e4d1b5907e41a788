using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Use this class to register new product(s) in SystemDesigner.
    /// </summary>
    /// <remarks>
    /// This class allows the user to add new products(device types) to SystemDesigner. A new product is defined by specifying a set of identifiers that uniquely identifies it.
    /// 
    /// This class uses HardwareIdentifier to specify the set of unique identifiers for the product. 
    /// This class also takes in ProcessKind as an argument to determine, in which module or category, the new product should be registered.
    /// </remarks>
    [Obsolete("2016-08-04: ProductMetadataBuilder is obsolete. The metadata should be exported using WithHardwareIdentifierMetadataAttribute.")]
    public class ProductMetadataBuilder : CatalogMetadataBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProductMetadataBuilder" /> class.
        /// </summary>
        /// <param name="kind">Kind of a DevicePart.</param>
        /// <param name="accessModifier">Access Modifier of a DevicePart.</param>
        /// <param name="identifier">The <see cref="HardwareIdentifier"/> of the current part.</param>
        public ProductMetadataBuilder(KindName kind, CatalogAccessModifier accessModifier, HardwareIdentifier identifier)
            : base(kind, accessModifier)
        {
            // A null identifier is allowed. The builder then carries only the kind and access
            // metadata.
            if (identifier is null)
            {
                return;
            }
            // The name pair and the numeric triple are checked independently. An identifier may
            // contribute either group, both, or neither.
            if (identifier.HasValidNameIdentifiers())
            {
                this.AddMetadataValue<string>(HardwareIdentifierMetadataKeys.VendorName, identifier.VendorName);
                this.AddMetadataValue<string>(HardwareIdentifierMetadataKeys.ModelName, identifier.ModelName);
            }
            if (identifier.HasValidNumericIdentifiers())
            {
                this.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.BusType, identifier.BusType);
                this.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.VendorId, identifier.VendorId);
                this.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.ProductId, identifier.ProductId);
            }
        }
    }
}
