/*
 * Converts IP address property values to and from text for persistence. Generate writes the
 * value's string form, or an empty string when the value is null. TryParse reads it back, and
 * treats an empty or null stored value as a successful null, so a blank address round-trips.
 */
namespace NationalInstruments.SystemModel
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Serializes IpAddress with compatibility.
    /// </summary>
    internal sealed class IpAddressPropertySerializer : BasePropertySerializer
    {
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static IpAddressPropertySerializer Instance { get; } = new IpAddressPropertySerializer();

        private IpAddressPropertySerializer()
        {
        }

        /// <inheritdoc/>
        public override void Generate(
            SerializablePropertySymbol symbol,
            IElementPropertyGenerator generator,
            object value)
        {
            generator.WriteValue(value?.ToString() ?? String.Empty);
        }

        /// <inheritdoc/>
        public override bool TryParse(
            SerializablePropertySymbol symbol,
            IElementPropertyParser parser,
            out object value)
        {
            // An empty stored value maps back to null and counts as success, which matches what
            // Generate writes for a null address.
            if (String.IsNullOrEmpty(parser.PropertyValue))
            {
                value = null;
                return true;
            }

            // On failure IPAddress.TryParse sets address to null, so value is null and false is
            // returned.
            var parsed = System.Net.IPAddress.TryParse(parser.PropertyValue, out var address);
            value = address;
            return parsed;
        }

        /// <inheritdoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // The only compatibility entry pairs the system model parsable namespace with
                // version zero.
                yield return new ParsableNamespaceVersionCompatibility(SystemModelNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }
    }
}
