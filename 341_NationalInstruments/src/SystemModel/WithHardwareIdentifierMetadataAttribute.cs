using System;
using System.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Export attribute that specifies identifying metadata for import purposes on an implementation of type <see cref="NationalInstruments.SystemModel.HardwareImplementation"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    [StableApi]
    public sealed class WithHardwareIdentifierMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Construct a new WithHardwareIdentifierMetadataAttribute to be attached to a type representing a SystemDesigner hardware target.
        /// </summary>
        /// <param name="vendorName">Vendor name for the hardware.</param>
        /// <param name="modelName">Model name for the hardware.</param>
        /// <param name="busType">Bus type identifier for the hardware.</param>
        /// <param name="vendorId">Vendor ID for the hardware.</param>
        /// <param name="productId">Product ID for the hardware.</param>
        public WithHardwareIdentifierMetadataAttribute(string vendorName, string modelName, int busType, int vendorId, int productId)
        {
            // This records the full identity of the hardware: vendor name, model name, bus type,
            // vendor ID and product ID.
            this.AddHardwareIdentifierMetadata(vendorName, modelName, busType, vendorId, productId);
        }

        /// <summary>
        /// Construct a new WithHardwareIdentifierMetadataAttribute to be attached to a type representing a SystemDesigner hardware target.
        /// </summary>
        /// <param name="vendorName">Vendor name for the hardware.</param>
        /// <param name="modelName">Model name for the hardware.</param>
        /// <param name="busType">Bus type identifier for the hardware.</param>
        /// <param name="vendorId">Vendor ID for the hardware.</param>
        /// <param name="productId">Product ID for the hardware.</param>
        /// <param name="alternateProductIds">Additional product IDs for the hardware.</param>
        public WithHardwareIdentifierMetadataAttribute(string vendorName, string modelName, int busType, int vendorId, int productId, params int[] alternateProductIds)
        {
            // The alternate product IDs let one implementation match several product IDs that
            // share the same vendor and bus type.
            this.AddHardwareIdentifierMetadata(vendorName, modelName, busType, vendorId, productId, alternateProductIds);
        }

        /// <summary>
        /// Construct a new WithHardwareIdentifierMetadataAttribute to be attached to an instance of a hardware component type.
        /// This constructor is to only be used by homegrown components until MDS/MEF supports an
        /// <see cref="ExportAttribute"/> attribute without metadata. (The component acting as the child of a parent may not have
        /// any particular identifying information that can be determined until the parent has FPGA code from which to extract
        /// such information.
        /// </summary>
        /// <param name="vendorName">Vendor name for the hardware.</param>
        /// <param name="modelName">Model name for the hardware.</param>
        /// <remarks>Do not use this constructor.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public WithHardwareIdentifierMetadataAttribute(string vendorName, string modelName)
        {
            // Only the vendor and model names are recorded, because no bus, vendor or product ID
            // is given.
            this.AddHardwareIdentifierMetadata(vendorName, modelName);
        }

        /// <summary>
        /// Construct a new WithHardwareIdentifierMetadataAttribute to be attached to a type representing a SystemDesigner hardware target.
        /// </summary>
        /// <param name="busType">Bus type identifier for the hardware.</param>
        /// <param name="vendorId">Vendor ID for the hardware.</param>
        /// <param name="productId">Product ID for the hardware.</param>
        public WithHardwareIdentifierMetadataAttribute(int busType, int vendorId, int productId)
        {
            // This records the numeric identity only, with no vendor or model name.
            this.AddHardwareIdentifierMetadata(busType, vendorId, productId);
        }

        /// <summary>
        /// Construct a new WithHardwareIdentifierMetadataAttribute to be attached to a type representing a SystemDesigner hardware target.
        /// </summary>
        /// <param name="busType">Bus type identifier for the hardware.</param>
        /// <param name="vendorId">Vendor ID for the hardware.</param>
        /// <param name="productId">Product ID for the hardware.</param>
        /// <param name="alternateProductIds">Additional product IDs for the hardware.</param>
        public WithHardwareIdentifierMetadataAttribute(int busType, int vendorId, int productId, params int[] alternateProductIds)
        {
            // This is the numeric identity only, plus the alternate product IDs.
            this.AddHardwareIdentifierMetadata(busType, vendorId, productId, alternateProductIds);
        }
    }
}
