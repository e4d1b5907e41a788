/*
 * Serializes a kind property as the text of its KindInfo's name and parses it back by looking the
 * name up in the host's IKindRegistry. When lookup or name parsing fails, it falls back to the
 * symbol's default value. Deep copy returns the owner's current value, and the single instance is
 * exposed through Instance behind a private constructor.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Property serializer for a kind property.
    /// </summary>
    public sealed class KindSerializer : BaseSystemModelPropertySerializer
    {
        /// <inheritdoc/>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            // The value is expected to be a KindInfo; only its Name is written.
            KindInfo info = value as KindInfo;
            generator.WriteValue(info.Name.ToString());
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            try
            {
                // During a deserialization preview, the owner's current value is kept instead of
                // parsing.
                if (parser.ParseReason == ParseReason.DeserializationPreview)
                {
                    value = parser.Owner.GetPropertyValue(symbol);
                    return true;
                }

                // The conversion to XName can throw XmlException for a malformed name, handled
                // below by falling back to the default.
                var unparsedKind = (XName)parser.PropertyValue;
                // The default is assigned before the lookup, so a name the registry doesn't know
                // still leaves a value set while false is returned.
                value = symbol.GetDefaultValue(parser.Owner);
                if (parser.Host.GetSharedExportedValue<IKindRegistry>().TryFindKind(unparsedKind, out var parsedKind))
                {
                    value = parsedKind;
                    return true;
                }
            }
            catch (XmlException)
            {
                value = symbol.GetDefaultValue(parser.Owner);
            }

            return false;
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            // This method builds no new value; the owner's current value is returned and the copy
            // always reports success.
            copiedValue = owner.GetPropertyValue(symbol);
            return true;
        }

        /// <summary>
        /// Gets the singleton instance of <see cref="KindSerializer"/>.
        /// </summary>
        public static IElementPropertySerializer Instance => _instance;

        /// <summary>
        /// A private constructor makes Instance the only way to get this serializer.
        /// </summary>
        private KindSerializer()
        {  }

        private static readonly IElementPropertySerializer _instance = new KindSerializer();
    }
}
