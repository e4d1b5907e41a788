/*
 * Reads and writes a boolean property using the standard boolean serializer, with parsing behavior
 * set by a flag given at construction. With the flag set, the value is read from XML only while
 * the element is being initialized; any other parse keeps the owner's current value. Without it, a
 * successful parse also registers a post-parse fixup that copies the value onto the owning
 * LoopTunnel's IsConditional.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using System;
using System.Diagnostics;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Serializer for the IsConditional property on LoopTunnel.
    /// </summary>
    public class IsConditionalSerializer : BaseVIPropertySerializer
    {
        /// <summary>
        /// Chooses the TryParse branch and is fixed for the serializer's lifetime.
        /// </summary>
        private readonly bool _multicontext;
        internal IsConditionalSerializer(bool multicontext)
        {
            _multicontext = multicontext;
        }

        /// <summary>
        /// Runs as a post-parse fixup; an owner that is not a LoopTunnel fails a debug assertion
        /// and then throws, in any build.
        /// </summary>
        private static void FixupIsConditional(Element owner, bool isConditional)
        {
            LoopTunnel loopTunnel = owner as LoopTunnel;
            if (loopTunnel == null)
            {
                Debug.Fail("FixupIsConditional expects owner to be a LoopTunnel.");
                throw new InvalidOperationException("FixupIsConditional expects owner to be a LoopTunnel.");
            }
            loopTunnel.IsConditional = isConditional;
        }

        /// <summary>
        /// <see cref="IPropertySerializer.Generate" />
        /// </summary>
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            PropertySerializers.BooleanSerializer.Generate(symbol, generator, value);
        }

        /// <summary>
        /// <see cref="IPropertySerializer.TryParse" />
        /// </summary>
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            if (_multicontext)
            {
                if (parser.ParseReason == ParseReason.InitElement)
                {
                    return PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out value);
                }
                else
                {
                    // The XML is not consulted here, so the owner's existing value is returned and
                    // the parse always reports success.
                    value = parser.Owner.GetPropertyValue(symbol);
                    return true;
                }
            }
            else
            {
                object isConditionalObj;
                if (PropertySerializers.BooleanSerializer.TryParse(symbol, parser, out isConditionalObj))
                {
                    Contract.Assert(isConditionalObj != null, "The IsConditionalSerializer found an invalid property value of 'null'");
                    bool isConditional = (bool)isConditionalObj;
                    // The parsed value reaches IsConditional through the captured local, so it is
                    // applied only when fixups run after parsing.
                    parser.RegisterPostParseFixup(
                        (element, services) =>
                        {
                            FixupIsConditional(element, isConditional);
                        });
                    value = isConditional;
                    return true;
                }
            }
            // Reached only when the boolean parse fails in the branch without the flag.
            value = null;
            return false;
        }
    }
}
