/*
 * Serializes DiscoveryAddress values as text through a single shared instance. Writing emits the
 * address's system:item string, and reading passes the property text to DiscoveryAddress.TryParse.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Symbol serializer for the <see cref="DiscoveryAddress"/> class.
    /// </summary>
    public sealed class DiscoveryAddressSerializer : BasePropertySerializer
    {
        private DiscoveryAddressSerializer()
        {
        }

        /// <summary>
        /// Static instance of the serializer.
        /// </summary>
        public static IElementPropertySerializer Instance { get; } = new DiscoveryAddressSerializer();

        /// <inheritDoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // Values that are not a DiscoveryAddress, including null, write nothing.
            if (value is DiscoveryAddress address)
            {
                generator.WriteValue(address.ToString());
            }
        }

        /// <inheritDoc/>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // On a failed parse, value is null and false is returned. The split happens at the
            // first colon, so "sys:a:b" reads as system "sys" and item "a:b".
            var result = DiscoveryAddress.TryParse(parser.PropertyValue, out var address);
            value = address;

            return result;
        }

        /// <inheritDoc/>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Declares the discovery namespace at schema version zero as parsable.
                yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/SystemDesigner/Discovery", NamespaceSchema.VersionZero);
            }
        }
    }
}
