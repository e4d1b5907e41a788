using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Extension methods to support hardware identifier metadata.
    /// </summary>
    public static class HardwareIdentifierMetadataExtensions
    {
        /// <summary>
        /// Adds hardware identifier metadata based on numeric and string identifiers.
        /// </summary>
        /// <param name="builder">The builder to add criteria to.</param>
        /// <param name="vendorName">The vendor name.</param>
        /// <param name="modelName">The model name.</param>
        /// <param name="busType">The bus type number.</param>
        /// <param name="vendorId">The vendor id.</param>
        /// <param name="productId">The product id.</param>
        public static void AddHardwareIdentifierMetadata(this IMetadataCacheBuilder builder, string vendorName, string modelName, int busType, int vendorId, int productId)
        {
            // The name and numeric values go under separate keys, so a later read gets both halves
            // back into one primary identifier.
            AddHardwareIdentifierMetadata(builder, vendorName, modelName);
            AddHardwareIdentifierMetadata(builder, busType, vendorId, productId);
        }

        /// <summary>
        /// Adds hardware identifier and alternate product ids to specified metadata builder.
        /// </summary>
        /// <param name="builder">The builder to add criteria to.</param>
        /// <param name="vendorName">The vendor name.</param>
        /// <param name="modelName">The model name.</param>
        /// <param name="busType">The bus type number.</param>
        /// <param name="vendorId">The vendor id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="alternateProductIds">A set of alternative product ids.</param>
        public static void AddHardwareIdentifierMetadata(this IMetadataCacheBuilder builder, string vendorName, string modelName, int busType, int vendorId, int productId, params int[] alternateProductIds)
        {
            // The alternate product ids are stored as one int array, which is what the reader
            // expects under the alternates key.
            AddHardwareIdentifierMetadata(builder, vendorName, modelName);
            AddHardwareIdentifierMetadata(builder, busType, vendorId, productId, alternateProductIds);
        }

        /// <summary>
        /// Adds hardware identifier metadata based on name-based identifiers.
        /// </summary>
        /// <param name="builder">The builder to add criteria to.</param>
        /// <param name="vendorName">The vendor name.</param>
        /// <param name="modelName">The model name.</param>
        public static void AddHardwareIdentifierMetadata(this IMetadataCacheBuilder builder, string vendorName, string modelName)
        {
            // Null or empty names are written as given. On reading, they give an invalid name half
            // rather than an error.
            builder.AddMetadataValue<string>(HardwareIdentifierMetadataKeys.VendorName, vendorName);
            builder.AddMetadataValue<string>(HardwareIdentifierMetadataKeys.ModelName, modelName);
        }

        /// <summary>
        /// Adds hardware identifier metadata based on endpoint numeric identifiers.
        /// </summary>
        /// <param name="builder">The builder to add criteria to.</param>
        /// <param name="busType">The bus type number.</param>
        /// <param name="vendorId">The vendor id.</param>
        /// <param name="productId">The product id.</param>
        public static void AddHardwareIdentifierMetadata(this IMetadataCacheBuilder builder, int busType, int vendorId, int productId)
        {
            // All three keys must be written together; the reader ignores the numeric data unless
            // bus type, vendor id and product id are all present.
            builder.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.BusType, busType);
            builder.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.VendorId, vendorId);
            builder.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.ProductId, productId);
        }

        /// <summary>
        /// Adds hardware identifier and alternate product id to specified metadata builder.
        /// </summary>
        /// <param name="builder">The builder to add criteria to.</param>
        /// <param name="busType">The bus type number.</param>
        /// <param name="vendorId">The vendor id.</param>
        /// <param name="productId">The product id.</param>
        /// <param name="alternateProductIds">A set of alternative product ids.</param>
        public static void AddHardwareIdentifierMetadata(this IMetadataCacheBuilder builder, int busType, int vendorId, int productId, params int[] alternateProductIds)
        {
            // The main ids are written first. The alternates share this bus type and vendor id
            // when read back. With no params given, an empty array is stored, which adds no
            // alternates.
            AddHardwareIdentifierMetadata(builder, busType, vendorId, productId);
            builder.AddMetadataValue<int>(HardwareIdentifierMetadataKeys.AlternateProductIds, alternateProductIds);
        }
    }
}
