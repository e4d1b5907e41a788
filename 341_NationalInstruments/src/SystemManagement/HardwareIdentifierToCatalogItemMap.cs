using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides lookup of a catalog item name by matching metadata specified via HardwareIdentifierMetadata on
    /// a member of the catalog.
    /// </summary>
    /// <remarks>
    /// A matching mapping is not guaranteed to exist and there is no guarantee the existing mapping aligns to 
    /// the exact hardware ID supplied for lookup.
    /// </remarks>
    public class HardwareIdentifierToCatalogItemMap
    {
        private const string NiModelPrefix = "NI ";
        private readonly IDictionary<int, IList<KeyValuePair<HardwareIdentifier, XName>>> _mappingsByNumber =
            new Dictionary<int, IList<KeyValuePair<HardwareIdentifier, XName>>>(); 

        private readonly IDictionary<HardwareNameIdentifier, XName> _mappingsByName =
            new Dictionary<HardwareNameIdentifier, XName>();
        
        internal HardwareIdentifierToCatalogItemMap(
            IEnumerable<KeyValuePair<XName, IMetadataDictionary>> metadata)
        {
            PopulateDictionariesFromMetadata(metadata);
        }
        
        /// <summary>
        /// Given a HardwareIdentifier, try to locate the CatalogItemName for the product in the catalog.
        /// </summary>
        /// <param name="identifier">The HardwareIdentifier to search for.</param>
        /// <param name="catalogItemName">Result catalog item name.</param>
        /// <returns>True if a match is found.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="identifier"/> is <see langword="null"/>.</exception>
        public bool TryGetCatalogItemName(HardwareIdentifier identifier, out XName catalogItemName)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException(nameof(identifier));
            }

            IList<KeyValuePair<HardwareIdentifier, XName>> mappingsForProduct;
            // Numeric lookup is keyed only by product id; when that id has any entry, the
            // name-based fallback below is never tried, even if every entry scores zero or the top
            // scores tie.
            if (_mappingsByNumber.TryGetValue(identifier.ProductId, out mappingsForProduct))
            {
                var matchResults = mappingsForProduct
                    .Select(x => new { 
                        Score = ScoreEntryByNumericIdentifiers(identifier, x),
                        Identifier = x.Key,
                        CatalogItemName = x.Value})
                        .Where(x => x.Score > 0)
                        .OrderByDescending(x => x.Score)
                        .ToList();

                // When the two best scores tie, no name is chosen and the method falls through to
                // return false, so an ambiguous catalog yields no match rather than an arbitrary
                // one.
                if (matchResults.Count > 1 && matchResults[0].Score == matchResults[1].Score)
                {
                    // ambiguous matches are logged
                    var matchOne = $"{matchResults[0].CatalogItemName} {matchResults[0].Identifier}";
                    var matchTwo = $"{matchResults[1].CatalogItemName} {matchResults[1].Identifier}";

                    string logMessage = $"Multiple products in the catalog matched the specified identifier." +
                        $"\nIdentifier: {identifier}\nMatch: {matchOne}\nMatch: {matchTwo}";

                    const uint logCode = 1821918453u;

                    Log.ReportErrorInternal(logCode, logMessage);

                }
                else if(matchResults.Count > 0)
                {
                    // we've found the physical product so return the best scoring match
                    catalogItemName = matchResults[0].CatalogItemName;
                    return true;
                }

            }
            else if (identifier.HasValidNameIdentifiers())
            {
                // we are unable to match with a numeric id, so see if we can find
                // something to match on by model name
                if (_mappingsByName.TryGetValue(identifier.NameIdentifier, out catalogItemName))
                {
                    return true;
                }

                var modelName = identifier.ModelName;
                var vendorName = identifier.VendorName;
                // A National Instruments model name lacking the "NI " prefix gets one retry with
                // the prefix added, for example "PXIe-1234" is also looked up as "NI PXIe-1234".
                if (!modelName.StartsWith(NiModelPrefix) &&
                    vendorName == "National Instruments")
                {
                    // NI models start with "NI ".  So, we should try this model 
                    // name as well before failing.
                    var alternateIdentifier = new HardwareNameIdentifier(vendorName, NiModelPrefix + modelName);

                    if (_mappingsByName.TryGetValue(alternateIdentifier, out catalogItemName))
                    {
                        return true;
                    }
                }
            }

            catalogItemName = null;
            return false;
        }

        /// <summary>
        /// Scores range from 0 to 3: 1 for the shared product id, plus 1 each when vendor id and
        /// bus type are both non-zero and equal. A zero on either side means unknown and neither
        /// adds nor rejects; a mismatch on a known value returns 0 and drops the entry.
        /// </summary>
        private int ScoreEntryByNumericIdentifiers(HardwareIdentifier inputIdentifier, KeyValuePair<HardwareIdentifier, XName> entry)
        {
            var currentIdentifier = entry.Key;
            // base score is 1 (i.e. product id matches)
            var score = 1;
            
            if (inputIdentifier.VendorId != 0 && currentIdentifier.VendorId != 0)
            {
                // don't accidentally match a third party device for ambiguous reasons
                if (inputIdentifier.VendorId != currentIdentifier.VendorId)
                {
                    return 0;
                }
                score += 1;
            }

            if (inputIdentifier.BusType !=0 && currentIdentifier.BusType != 0)
            {
                // don't accidentally match hardware on a different bus
                if (inputIdentifier.BusType != currentIdentifier.BusType)
                {
                    return 0;
                }
                score += 1;
            }
            return score;
        }

        /// <summary>
        /// Entries without hardware identifier metadata are skipped; each catalog item registers
        /// its primary identifier, if any, and all alternates under the same name.
        /// </summary>
        private void PopulateDictionariesFromMetadata(IEnumerable<KeyValuePair<XName, IMetadataDictionary>> metadata)
        {
            foreach (var kvp in metadata)
            {
                var catalogItemName = kvp.Key;
                
                var hwMetadata = HardwareIdentifierMetadata.GetFrom(kvp.Value);
                if (hwMetadata != null)
                {
                    var primaryIdentifier = hwMetadata.HardwareIdentifier;
                    if (primaryIdentifier != null)
                    {
                        AddIdentifierMappings(primaryIdentifier, catalogItemName);
                    }

                    foreach (var alternateId in hwMetadata.AlternateHardwareIdentifiers)
                    {
                        AddIdentifierMappings(alternateId, catalogItemName);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a mapping from a <see cref="HardwareIdentifier"/> to an <see cref="ICatalog"/> item's name. The catalog item
        /// name represents the hw.md file in a catalog that describes hardware.
        /// </summary>
        /// <param name="identifier">The <see cref="HardwareIdentifier"/> to add.</param>
        /// <param name="catalogItemName">The catalog item name to associate with the identifier.</param>
        protected void AddIdentifierMappings(HardwareIdentifier identifier, XName catalogItemName)
        {
            if (identifier.HasValidNumericIdentifiers())
            {
                AddProductIdMapping(identifier, catalogItemName);
            }

            if (identifier.HasValidNameIdentifiers())
            {
                // Later catalog items overwrite earlier ones for the same name identifier, whereas
                // numeric mappings accumulate in a list and are resolved by scoring at lookup
                // time.
                _mappingsByName[identifier.NameIdentifier] = catalogItemName;
            }
        }

        private void AddProductIdMapping(HardwareIdentifier identifier, XName catalogItemName)
        {
            IList<KeyValuePair<HardwareIdentifier, XName>> mappingsForProduct;
            // Lists are created lazily per product id, so every key in the numeric map has at
            // least one entry.
            if (!_mappingsByNumber.TryGetValue(identifier.ProductId, out mappingsForProduct))
            {
                mappingsForProduct = new List<KeyValuePair<HardwareIdentifier, XName>>();
                _mappingsByNumber[identifier.ProductId] = mappingsForProduct;
            }

            mappingsForProduct.Add(new KeyValuePair<HardwareIdentifier, XName>(identifier, catalogItemName));
        }
    }
}
