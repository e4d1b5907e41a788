using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemsManagement.Json;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Contains helper methods for serializing/deserializing property bags.
    /// </summary>
    public static class PropertyBagSerializationHelpers
    {
        /// <summary>
        /// Parses an array of property bags.
        /// </summary>
        /// <param name="serializedBagArray">The serialized property bags.</param>
        /// <returns>The property bags.</returns>
        public static PropertyBagWithResourceUri[] ParsePropertyBagsWithResourceUris(string serializedBagArray)
        {
            // A null array from the deserializer is allowed, because CreateBagsWithResourceUri
            // returns an empty sequence for null.
            var smsJsonPropertyBag = Utilities.Deserialize<SmsPropertyBagJson[]>(serializedBagArray);
            var bagsWithResourceUris = PropertyBagWithResourceUri.CreateBagsWithResourceUri(smsJsonPropertyBag);

            return bagsWithResourceUris.ToArray();
        }

        /// <summary>
        /// Gets raw deserialized JSON versions of property bags with resource URIs.
        /// </summary>
        /// <param name="bags">An array of property bags with resource URI.</param>
        /// <returns>An object to be serialized to JSON.</returns>
        public static object[] GetRawPropertyBagsWithResourceUris([NotNull] PropertyBagWithResourceUri[] bags)
        {
            // Each bag is converted independently and the output keeps the input order.
            return bags.Select(bag => bag.CreateJsonObject()).ToArray();
        }

        /// <summary>
        /// Converts a property bag to its raw deserialized JSON format.
        /// </summary>
        /// <param name="bag">Property bag to convert.</param>
        /// <returns>An object that represents the property bag in its raw (i.e., serializable) format.</returns>
        public static object[] GetRawPropertyBagProperties(IReadOnlyPropertyBag bag)
        {
            // A null bag gives an empty array instead of an exception.
            if (bag != null)
            {
                // The cast up to object lets the result be handed to a serializer as an untyped
                // array.
                return CreateJsonObjectForBag(bag).Select(x => (object)x).ToArray();
            }

            return new object[0];
        }

        /// <summary>
        /// Parses a property bag from its serialized format.
        /// </summary>
        /// <param name="serializedBag">The property bag, in JSON format.</param>
        /// <returns>The deserialized property bag.</returns>
        public static PropertyBag ParsePropertyBag(string serializedBag)
        {
            // The deserialized array goes straight to the helper; what happens when the JSON is
            // "null" depends on that helper.
            var jsonObject = Utilities.Deserialize<SmsPropertyJson[]>(serializedBag);
            var bag = new PropertyBag();
            Utilities.AddSmsPropertyJsonToPropertyBag(bag, jsonObject);

            return bag;
        }

        /// <summary>
        /// Creates a JSON object for a given property bag.
        /// </summary>
        /// <param name="bag">The property bag.</param>
        /// <returns>The JSON object.</returns>
        [NotNull]
        internal static SmsPropertyJson[] CreateJsonObjectForBag(IReadOnlyPropertyBag bag)
        {
            var result = new List<SmsPropertyJson>();

            // Only base tags are visited. Each one starts a category, and the properties stored at
            // consecutive offsets after it are gathered into a single JSON entry.
            foreach (var category in bag.AttributeTags.Where(tag => tag == tag.BaseTag))
            {
                uint tagValue = (uint)category;
                // The scan covers at most 4096 consecutive tags from the base. For example, base
                // 0x10000 covers 0x10000 through 0x10FFF.
                const uint categoryRange = 4096u;

                // tag is a "category" i.e. a well-known tag with exact possible values
                // (not offsets from that, which would be the "other" possibility)
                var propertyValue = bag as PropertyBag;
                bool atLeastOnePropertyChanged = false;

                var properties = new List<SysProperty>();
                for (uint offset = 0; offset < categoryRange; offset++)
                {
                    var wellKnownTag = (AttributeTag)(tagValue + offset);

                    // The scan stops at the first missing offset, so in a category with offsets 0,
                    // 1 and 3, the property at offset 3 is never written.
                    if (!bag.ContainsProperty(wellKnownTag))
                    {
                        break;
                    }

                    properties.Add(bag.GetProperty(wellKnownTag));
                    bool isPropertyChanged = propertyValue != null && propertyValue.IsPropertyChanged(wellKnownTag);
                    // One changed property in the category is enough to mark the whole entry as
                    // persisted.
                    atLeastOnePropertyChanged |= isPropertyChanged;
                }

                // The collected list of properties is converted into one JSON value, and its type
                // name is returned through the out parameter.
                var val = Utilities.SysApiToJsonType(properties, out var type);

                result.Add(new SmsPropertyJson
                {
                    tag = (int)tagValue,
                    persist = atLeastOnePropertyChanged,
                    type = type,
                    value = val,
                });
            }

            return result.ToArray();
        }
    }
}
