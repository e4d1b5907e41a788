using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// A collection of immutable metadata for hardware identifier.
    /// </summary>
    [StableApi]
    public sealed class HardwareIdentifierMetadata
    {
        private HardwareIdentifierMetadata(HardwareIdentifier primaryIdentifier, IReadOnlyCollection<HardwareIdentifier> alternateIdentifiers)
        {
            HardwareIdentifier = primaryIdentifier;
            AlternateHardwareIdentifiers = alternateIdentifiers;
        }

        /// <summary>
        /// Gets the immutable hardware identifier value of the model.
        /// </summary>
        public HardwareIdentifier HardwareIdentifier { get; }

        /// <summary>
        /// Gets a list of alternate immutable hardware identifier values of the model.
        /// </summary>
        public IReadOnlyCollection<HardwareIdentifier> AlternateHardwareIdentifiers { get; }

        /// <summary>
        /// Gets the <see cref="HardwareIdentifierMetadata"/> from the provided metadata cache.
        /// </summary>
        /// <param name="metadata">The metadata dictionary from which to get hardware identifier data.</param>
        /// <returns>A <see cref="HardwareIdentifierMetadata"/> instance, or <see langword="null"/> if metadata is null or the data are
        /// not found in the metadata cache.
        /// </returns>
        public static HardwareIdentifierMetadata GetFrom(IMetadataDictionary metadata)
        {
            // Null is returned, never an exception, both for null metadata and when no identifier
            // data exists.
            if (metadata is null)
            {
                return null;
            }

            // The name and numeric data are read separately, so metadata with only names, or only
            // numbers, still gives an identifier.
            var nameId = TryGetNameBasedHardwareIdentifierValuesFromMetadata(metadata);
            var numericIds = TryGetNumericHardwareIdentifierValuesFromMetadata(metadata);

            // This check lets the HardwareIdentifier constructor below never throw. Either the
            // names are valid, or there is a numeric entry, and the first numeric entry is used.
            if (!nameId.IsValid && !numericIds.Any())
            {
                // If there's no identifier information, skip creating metadata.
                return null;
            }

            // The primary identifier joins the names with the first numeric id. If there are no
            // numeric ids, FirstOrDefault gives (0, 0, 0), which is the invalid value.
            var primary = new HardwareIdentifier(nameId, numericIds.FirstOrDefault());
            // The alternates carry no names, so they match only through numeric comparison. For
            // example, product ids 0x7000 plus alternates [0x7001, 0x7002] give one primary and
            // two alternates.
            var alternates = numericIds.Skip(1).Select(x => new HardwareIdentifier(HardwareNameIdentifier.Invalid, x)).ToList();

            return new HardwareIdentifierMetadata(primary, alternates);
        }

        /// <summary>
        /// Retrieves numeric based identifiers from metadata cache.
        /// </summary>
        /// <param name="metadata">The dictionary to retrieve ids from.</param>
        /// <returns>The primary numeric identifier followed by any alternate ones, or an empty collection if they're missing.</returns>
        private static IReadOnlyCollection<HardwareNumericIdentifier> TryGetNumericHardwareIdentifierValuesFromMetadata(IMetadataDictionary metadata)
        {
            // All three integers must be present, or no numeric ids are returned at all, and any
            // alternate product ids are then ignored.
            if (!metadata.TryGetValue<int>(HardwareIdentifierMetadataKeys.BusType, out var busType) ||
                    !metadata.TryGetValue<int>(HardwareIdentifierMetadataKeys.VendorId, out var vendorId) ||
                    !metadata.TryGetValue<int>(HardwareIdentifierMetadataKeys.ProductId, out var productId))
            {
                return Array.Empty<HardwareNumericIdentifier>();
            }

            var result = new List<HardwareNumericIdentifier>() { new HardwareNumericIdentifier(busType, vendorId, productId) };
            if (metadata.TryGetValue<int[]>(HardwareIdentifierMetadataKeys.AlternateProductIds, out var alternateProductIds))
            {
                // Each alternate shares the primary's bus type and vendor id and differs only in
                // product id.
                var ids = alternateProductIds.Select(x => new HardwareNumericIdentifier(busType, vendorId, x));
                result.AddRange(ids);
            }

            return result;
        }

        /// <summary>
        /// Retrieves name based identifiers from metadata cache.
        /// </summary>
        /// <param name="metadata">The dictionary to retrieve ids from.</param>
        /// <returns>The name identifier of vendor and model names, or an invalid identifier if they're missing.</returns>
        private static HardwareNameIdentifier TryGetNameBasedHardwareIdentifierValuesFromMetadata(IMetadataDictionary metadata)
        {
            // Both names must be present, or the whole name half is dropped. Present but empty
            // strings still give an invalid name half.
            if (metadata.TryGetValue<string>(HardwareIdentifierMetadataKeys.VendorName, out var vendorName) &&
                    metadata.TryGetValue<string>(HardwareIdentifierMetadataKeys.ModelName, out var modelName))
            {
                return new HardwareNameIdentifier(vendorName, modelName);
            }
            return HardwareNameIdentifier.Invalid;
        }
    }
}
