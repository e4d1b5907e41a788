using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemsManagement.Json;

#pragma warning disable SA1649  // File name should match first type name.

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents a property bag supported by a minion.
    /// </summary>
    public class PropertyBagWithResourceUri
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyBagWithResourceUri"/> class.
        /// </summary>
        /// <param name="bag">Supported property bag.</param>
        public PropertyBagWithResourceUri(PropertyBag bag)
        {
            // ResourceUri stays null when this overload is used.
            Bag = bag;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyBagWithResourceUri"/> class.
        /// </summary>
        /// <param name="bag">Supported property bag.</param>
        /// <param name="resourceUri">The resource URI for the bag.</param>
        public PropertyBagWithResourceUri(PropertyBag bag, string resourceUri)
        {
            Bag = bag;
            ResourceUri = resourceUri;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyBagWithResourceUri"/> class.
        /// </summary>
        /// <param name="jsonObject">Represents a property bag in JSON format.</param>
        private PropertyBagWithResourceUri([NotNull] SmsPropertyBagJson jsonObject)
        {
            // Throws on a null element, and that exception is not a FormatException, so one null
            // entry aborts the whole CreateBagsWithResourceUri call.
            Utilities.CheckResponseNonNullAndThrow(jsonObject);
            CopyPropertiesFromJson(jsonObject);
        }

        /// <summary>
        /// Gets the resource URI for this bag.
        /// </summary>
        public string ResourceUri { get; internal set; }

        /// <summary>
        /// Gets the property bag.
        /// </summary>
        public PropertyBag Bag { get; internal set; }

        /// <summary>
        /// Converts a SMS property bag to a JSON object.
        /// </summary>
        /// <returns>The JSON object.</returns>
        internal SmsPropertyBagJson CreateJsonObject()
        {
            // If Bag is null, CreateJsonObjectForBag dereferences it and throws.
            var result = new SmsPropertyBagJson
            {
                resource_uri = ResourceUri,
                properties = PropertyBagSerializationHelpers.CreateJsonObjectForBag(Bag),
            };

            return result;
        }

        /// <summary>
        /// Deserializes a collection of property bags from JSON.
        /// </summary>
        /// <param name="jsonBagsObject">An array of bags in JSON format.</param>
        /// <returns>An IEnumerable of deserialized bags.</returns>
        [NotNull]
        internal static IEnumerable<PropertyBagWithResourceUri> CreateBagsWithResourceUri(
            [CanBeNull] SmsPropertyBagJson[] jsonBagsObject)
        {
            // Null input gives an empty sequence, which keeps the NotNull contract on the return
            // value.
            if (jsonBagsObject == null)
            {
                return Enumerable.Empty<PropertyBagWithResourceUri>();
            }

            // The capacity is set to the input length, which is the largest possible result, since
            // bags that fail to parse are dropped.
            var result = new List<PropertyBagWithResourceUri>(jsonBagsObject.Length);
            foreach (var smsPropertyBagJson in jsonBagsObject)
            {
                // Only a FormatException is caught; any other exception thrown while parsing stops
                // the whole operation.
                try
                {
                    result.Add(new PropertyBagWithResourceUri(smsPropertyBagJson));
                }
                catch (FormatException)
                {
                    /* The SLE could pass invalid or bogus data to a managed app. In this
                     * case, just keep going and only add the bags we can parse.
                     */
                }
            }

            return result;
        }

        /// <summary>
        /// Copies properties from JSON object.
        /// </summary>
        /// <param name="jsonObject">JSON object containing a bag.</param>
        private void CopyPropertiesFromJson(SmsPropertyBagJson jsonObject)
        {
            // The bag is created fresh for every JSON object, so it never shares state with
            // another instance.
            ResourceUri = jsonObject.resource_uri;
            Bag = new PropertyBag();
            Utilities.AddSmsPropertyJsonToPropertyBag(Bag, jsonObject.properties);
        }
    }
}
