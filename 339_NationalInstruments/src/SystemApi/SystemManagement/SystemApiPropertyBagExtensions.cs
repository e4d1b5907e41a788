using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Extension methods for working with SystemApi property bags.
    /// </summary>
    public static class SystemApiPropertyBagExtensions
    {
        /// <summary>
        /// Gets the power controller attribute identifier.
        /// </summary>
        internal static readonly AttributeTag HardwareManagerGuid = new AttributeTag(218103808, PropertyType.Guid);

        /// <summary>
        /// Gets the discovery address item unique name for an item.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <returns>Discovery address item unique name.</returns>
        public static string GetDiscoveryAddressItemUniqueName(this IReadOnlyPropertyBag bag)
        {
            // Every root item maps to one fixed name, so a root never gets a name from model,
            // serial or expert data below.
            if (bag.HasService(ServiceType.LocalSystem))
            {
                // Root items will use the same discovery address item to avoid a bunch of dup ones in the case in which
                // we have installed a different system configuration that we are connected to.
                return "SystemController";
            }

            // A missing model name or serial number reads as empty, which sends the item to the
            // expert-based fallback rather than throwing.
            var modelName = (string)(bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty));
            var serialNumber = (string)(bag.GetPropertyOrDefault(AttributeTag.SerialNumber, string.Empty));

            // Model and serial win when both are present, for example model "X" and serial "123"
            // give "X:123". Otherwise the first expert's program name and item name are joined,
            // and those indexers have no default.
            var discoveryAddressItemUniqueName = string.IsNullOrEmpty(modelName) == false &&
                                                 string.IsNullOrEmpty(serialNumber) == false
                ? string.Join(":", modelName, serialNumber)
                : string.Join(":",
                    (string)(bag[AttributeTag.DriverProgName0]),
                    (string)(bag[AttributeTag.DriverItemName0]));

            // The power guid is appended only when the tag is present and non-empty, so items that
            // share a model and serial still get distinct names.
            if (bag.ContainsProperty(HardwareManagerGuid))
            {
                var powerMgmtGuid = (Guid)(bag.GetProperty(HardwareManagerGuid));
                // This item is power controlled, to discern it from other items that have same model and serial numbers
                // we will make a discovery address item that includes its power guid.
                if (powerMgmtGuid != Guid.Empty)
                {
                    // using Guid.ToString with format D because other formats can include parentheses which is not
                    // supported by the resource locator schema
                    discoveryAddressItemUniqueName +=
                        $":{powerMgmtGuid:D}";
                }
            }

            // The result is one of three forms: "SystemController", "a:b", or "a:b:guid" with the
            // guid in hyphenated D form.
            return discoveryAddressItemUniqueName;
        }

        /// <summary>
        /// Gets the expert indexed string values.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <param name="tag">Tag whose value should be returned.</param>
        /// <returns>String values of an expert index tag.</returns>
        /// <remarks>
        /// This method is useful for retrieving data returned for indexed tags such as DriverProgName.
        /// </remarks>
        public static IEnumerable<string> GetExpertIndexedStringValues(this IReadOnlyPropertyBag bag, AttributeTag tag)
        {
            // Indexed tags are addressed by adding the expert index to the base tag. Enumeration
            // stops at NumberOfDrivers or at the first missing index.
            return EnumerateExpertData(bag, i => (string)bag[tag + i]);
        }

        /// <summary>
        /// Gets the item names by expert.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <returns>A sequence of key/value pairs where the key represents the expert name, value, the item name.</returns>
        public static IEnumerable<KeyValuePair<string, string>> GetItemNamesByExpert(this IReadOnlyPropertyBag bag)
        {
            // Each pair is expert program name to item name at the same index. An expert that is
            // present but missing either string ends the sequence there.
            return EnumerateExpertData(bag, i =>
            {
                var expertName = (string)(bag[AttributeTag.DriverProgName0 + i]);
                var itemName = (string)(bag[AttributeTag.DriverItemName0 + i]);
                return new KeyValuePair<string, string>(expertName, itemName);
            });
        }

        /// <summary>
        /// Gets the item name for the highest weighted expert.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <param name="experts">List of experts whose item names should be returned.</param>
        /// <returns>The item name for the highest weighted expert.</returns>
        /// <remarks>
        /// Expert item names represent aliases. This method is useful for returning the alias of a specific item.
        /// Experts are prioritized based on order.
        /// </remarks>
        public static string GetItemNameForHighestWeightedExpert(this IReadOnlyPropertyBag bag,
            params string[] experts)
        {
            // Order follows the bag's expert order, not the order of the experts argument. The
            // result is null when no expert matches.
            return bag.GetItemNamesByExpert()
                .Where(x => experts.Contains(x.Key))
                .Select(x => x.Value)
                .FirstOrDefault();
        }

        /// <summary>
        /// Determines whether two items are identical.
        /// </summary>
        /// <param name="first">Lhs item for comparison.</param>
        /// <param name="second">Rhs item for comparison.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> and <paramref name="second"/> are identical.</returns>
        /// <remarks>
        /// Identical items are items that have all of their properties equal.
        /// </remarks>
        public static bool IsIdenticalTo(this IReadOnlyPropertyBag first, IReadOnlyPropertyBag second)
        {
            // Every tag of the first bag must exist in the second with an equal value. The count
            // check rules out extra tags in the second bag, which would otherwise pass.
            return first.AttributeTags.All(tag => second.ContainsProperty(tag) &&
                                                  Equals(first[tag].Value, second[tag].Value)) &&
                   first.AttributeTags.Count() == second.AttributeTags.Count();
        }

        /// <summary>
        /// Determines whether two items are the same.
        /// </summary>
        /// <param name="first">Lhs item for comparison.</param>
        /// <param name="second">Rhs item for comparison.</param>
        /// <returns><see langword="true"/> if <paramref name="first"/> and <paramref name="second"/> are the same.</returns>
        public static bool IsSameItem(this IReadOnlyPropertyBag first, IReadOnlyPropertyBag second)
        {
            // The differ flag is discarded, so callers only learn whether some expert agrees on
            // the item name.
            bool ignoredExpertListsDiffer;
            return first.IsSameItem(second.GetItemNamesByExpert(), out ignoredExpertListsDiffer);
        }

        /// <summary>
        /// Determines whether one item is the same as another based on expert alias.
        /// </summary>
        /// <param name="bag">Lhs item for comparison.</param>
        /// <param name="otherExpertItemNames">Rhs item for comparison.</param>
        /// <param name="expertListsDiffer"><see langword="true"/> if the expert lists of <paramref name="bag"/> and <paramref name="otherExpertItemNames"/> differ.</param>
        /// <returns><see langword="true"/> if <paramref name="bag"/> and <paramref name="otherExpertItemNames"/> are the same.</returns>
        /// <remarks>
        /// Same items can have different experts present in different orders. Expert names are identical, but expert order is not.
        /// It is not valid to have the same expert source twice. <paramref name="expertListsDiffer"/> will be set to <see langword="true"/>
        /// if there is an issue with the property bags. <see langword="false"/> will be returned in this case.
        /// </remarks>
        public static bool IsSameItem(this IReadOnlyPropertyBag bag, IEnumerable<KeyValuePair<string, string>> otherExpertItemNames,
            out bool expertListsDiffer)
        {
            try
            {
                // Out values are set before any work, so they are defined even when the catch path
                // runs.
                expertListsDiffer = false;
                var result = false;
                var firstItemNames = bag.GetItemNamesByExpert().ToList();
                var secondItemNames = otherExpertItemNames.ToList();
                // Each expert of this bag is matched against every expert of the other. Keys and
                // values compare case-insensitively.
                for (var first = 0; first < firstItemNames.Count; first++)
                {
                    var irtNamesEntry = firstItemNames[first];

                    // Look at each expert to see if there is a match
                    for (var second = 0; second < secondItemNames.Count; second++)
                    {
                        var otherExpertItemNamesEntry = secondItemNames[second];

                        // When we find the expert, make sure the item name also matches
                        if (string.Equals(irtNamesEntry.Key, otherExpertItemNamesEntry.Key,
                                StringComparison.OrdinalIgnoreCase))
                        {
                            // A shared expert with the same item name confirms a match, and the
                            // search moves on to the next expert of this bag.
                            if (string.Equals(irtNamesEntry.Value, otherExpertItemNamesEntry.Value,
                                    StringComparison.OrdinalIgnoreCase))
                            {
                                // This is the same
                                result = true;
                                break;
                            }

                            // If the experts match but the names do not then the experts contain different items
                            expertListsDiffer = true;
                            // A shared expert with a different item name means different items,
                            // which ends the check at once, however many other experts agree.
                            return false;
                        }

                        // If the experts are not in the same order, the expert items collections differ in terms of order
                        if (first == second)
                        {
                            // Reaching the same index without a key match means the two lists are
                            // ordered differently. This flag is set even when the overall result
                            // is true.
                            expertListsDiffer = true;
                        }
                    }
                }

                // The result is false when the two bags share no expert at all, including when
                // either list is empty.
                return result;
            }
            catch (SysApiException)
            {
                // Backend read failures are reported as non-matching items with differing lists
                // instead of propagating.
                expertListsDiffer = true;
                return false;
            }
        }

        /// <summary>
        /// Determines whether this item's present status matches any of the present status values in the parameter list.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <param name="valuesToMatch">Status values to match.</param>
        /// <returns><see langword="true"/> if the item's present status matches at least one of the values in the parameter list.</returns>
        public static bool ItemPresentStatusMatches(this IReadOnlyPropertyBag bag, params IsPresentStatus[] valuesToMatch)
        {
            // A missing status counts as Present, so bags without the tag read as
            // present and ready.
            var isPresent = (int)bag.GetPropertyOrDefault(AttributeTag.IsPresentStatus,
                (int)IsPresentStatus.Present);
            return valuesToMatch.Contains((IsPresentStatus)isPresent);
        }

        /// <summary>
        /// Determines whether this item's present status indicates it is ready for use.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <returns><see langword="true"/> if the item's present status indicates it is ready for use.</returns>
        /// <remarks>
        /// An item is ready for use when its present status is Present (the System API's one value for a present item).
        /// </remarks>
        internal static bool ItemPresentStatusIsReadyForUse(this IReadOnlyPropertyBag bag)
        {
            return bag.ItemPresentStatusMatches(IsPresentStatus.Present);
        }

        /// <summary>
        /// Determines whether this item has a specific service type.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <param name="service">Service type value to verify exists in this item.</param>
        /// <returns><see langword="true"/> if service type is present in item.</returns>
        public static bool HasService(this IReadOnlyPropertyBag bag, ServiceType service)
        {
            // Only service slots below NumberOfServices count. A match at a higher index, or a bag
            // with no count (which reads as 0), yields false.
            var numberOfServices = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfServices, 0);
            var firstService = bag.IndexOfPropertyValue(AttributeTag.ServiceType0, (uint)service);
            return firstService != -1 && firstService < numberOfServices;
        }

        /// <summary>
        /// Gets the connects to bus type of this item.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <returns><see cref="AttrBusType"/> value of this item.</returns>
        /// <remarks>
        /// Bus types control which children are valid for this item. For example, if this items bus type is SMBus
        /// then it cannot have child items that connect to SPI.
        /// </remarks>
        public static AttrBusType GetConnectsToBusType(this IReadOnlyPropertyBag bag)
        {
            // A missing bus type reads as 0 and is cast unchecked into the enum.
            return (AttrBusType)(int)bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0);
        }

        /// <summary>
        /// Gets parent attribute id from import export embedded content extended properties
        /// </summary>
        /// <param name="bag">Property bag to read</param>
        /// <returns>parent id</returns>
        public static string GetEmbeddedContentParentUri(this IReadOnlyPropertyBag bag)
        {
            return (string)bag.GetPropertyOrDefault(ImportExportSystemApiTags.EmbeddedContentParentUriTag, string.Empty);
        }

        /// <summary>
        /// Indicates if resource is part of embedded content
        /// </summary>
        /// <param name="bag">Property bag to read</param>
        /// <returns>True if part of embedded content, false if not</returns>
        public static bool IsEmbeddedContent(this IReadOnlyPropertyBag bag)
        {
            string parentId = bag.GetEmbeddedContentParentUri();
            // An empty or missing parent URI means the item is not embedded content.
            return !String.IsNullOrEmpty(parentId);
        }

        /// <summary>
        /// Gets the hardware identifier associated with a bag, or null if no vendor/model names or numbers are available.
        /// </summary>
        /// <param name="bag">Property bag containing vendor/model hardware identifiers.</param>
        /// <returns>Hardware identifier containing vendor/model author names and IDs.</returns>
        public static HardwareIdentifier GetHardwareIdentifier(this IReadOnlyPropertyBag bag)
        {
            var vendorName = bag.GetPropertyOrDefault(AttributeTag.VendorName, string.Empty);
            var vendorId = (uint)bag.GetPropertyOrDefault(AttributeTag.VendorNumber, 0U);

            var modelName = bag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
            var modelId = (uint)bag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0U);

            var busType = bag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0);

            // Null is returned only when neither the names nor the numeric ids are valid. Either
            // one alone is enough, and missing values default to empty or 0.
            if (!HardwareIdentifier.AreValidNameIdentifiers((string)vendorName, (string)modelName) &&
                !HardwareIdentifier.AreValidNumericIdentifiers((int)busType, (int)vendorId, (int)modelId))
            {
                return null;
            }

            return new HardwareIdentifier((string)vendorName, (string)modelName, (int)busType, (int)vendorId, (int)modelId);
        }

        /// <summary>
        /// Determines whether an expert source is present on an item.
        /// </summary>
        /// <param name="bag">Property bag to read.</param>
        /// <param name="expertName">Expert name to verify exists in this item.</param>
        /// <returns><see langword="true"/> if expert source is present in item.</returns>
        public static bool HasExpert(this IReadOnlyPropertyBag bag, string expertName)
        {
            // The string match is case-sensitive, unlike the ordinal-ignore-case comparison in
            // IsSameItem.
            return bag.EnumerateExpertData(i => (string)bag[AttributeTag.DriverProgName0 + i])
                .Contains(expertName);
        }

        /// <summary>
        /// Enumerates data that is indexed for each expert in this item.
        /// </summary>
        /// <param name="bag">Property bag.</param>
        /// <param name="selector">Selection function.</param>
        /// <returns>Projection of selected indexable expert data.</returns>
        internal static IEnumerable<T> EnumerateExpertData<T>(this IReadOnlyPropertyBag bag, Func<int, T> selector)
        {
            // The driver count bounds the loop. A missing count yields an empty sequence.
            var count = (int)bag.GetPropertyOrDefault(AttributeTag.NumberOfDrivers, 0);
            for (var i = 0; i < count; ++i)
            {
                T result;
                try
                {
                    // The selector runs lazily for each index, so property reads happen during
                    // enumeration, not when this method is called.
                    result = selector(i);
                }
                catch (PropertyNotExistException)
                {
                    // This is just a trap for if we ask for a string that doesn't exist
                    yield break;
                }

                yield return result;
            }
        }
    }
}
