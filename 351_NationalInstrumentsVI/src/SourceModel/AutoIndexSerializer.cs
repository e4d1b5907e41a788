using System;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// used to fixup the element after its initialization
    /// </summary>
    public class AutoIndexSerializer : BaseVIPropertySerializer
    {
        private static void FixupAutoIndex(Element owner, bool autoIndex)
        {
            LoopTunnel tunnel = owner as LoopTunnel;
            if (tunnel != null)
            {
                tunnel.AutoIndex = autoIndex;
            }
            else
            {
                // This serializer must only be registered for LoopTunnel properties; any other
                // owner fails while parsing.
                throw new InvalidOperationException("FixupAutoIndex expects owner to be a LoopTunnel.");
            }
        }

        /// <summary>
        /// Generates the specified value.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="generator">The parent context implementation to generate within.</param>
        /// <param name="value">The value to generate.</param>
        public override void Generate(DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            PropertySerializers.BooleanSerializer.Generate(symbol, generator, value);
        }

        /// <summary>
        /// Parses the value.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <param name="parser">The parent context implementation to parse within.</param>
        /// <param name="value">The value to return.</param>
        /// <returns></returns>
        public override bool TryParse(DynamicProperties.SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            if (PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out value))
            {
                bool autoIndex = (bool)value;
                // AutoIndex is applied in a post-parse fixup rather than set directly, so it is
                // assigned after the tunnel has been fully initialized. The parsed value is
                // captured per tunnel.
                parser.RegisterPostParseFixup((element, services) => FixupAutoIndex(element, autoIndex));
                return true;
            }
            return false;
        }
    }
}
