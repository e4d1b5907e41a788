/*
 * Reads and writes the IsConditional value as a plain boolean through the shared boolean
 * serializer. Parsing does not set the value on the spot: it registers a post-parse fixup that
 * later assigns it to the owning element, which must be a LoopTunnel.
 */
using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A serializer for the IsConditional property.
    /// </summary>
    public class IsConditionalSerializer : BaseVIPropertySerializer
    {
        internal IsConditionalSerializer()
        {
        }

        /// <summary>
        /// Runs as the post-parse fixup; an owner of any other type makes it throw
        /// InvalidOperationException rather than drop the value.
        /// </summary>
        private static void FixupIsConditional(Element owner, bool isConditional)
        {
            var tunnel = owner as LoopTunnel;
            if (tunnel != null)
            {
                tunnel.IsConditional = isConditional;
                return;
            }
            throw new InvalidOperationException("FixupIsConditional expects owner to be a LoopTunnel.");
        }

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            PropertySerializers.BooleanSerializer.Generate(symbol, generator, value);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            if (PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out value))
            {
                bool isConditional = (bool)value;
                // The parsed bool is copied into a local first because a lambda cannot capture the
                // out parameter.
                parser.RegisterPostParseFixup((element, result) => FixupIsConditional(element, isConditional)); 
                return true;
            }
            return false;
        }
    }
}
