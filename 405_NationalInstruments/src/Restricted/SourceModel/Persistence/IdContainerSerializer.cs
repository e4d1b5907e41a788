/*
 * Persists an IdContainer by passing its Identifier to the base IdSerializer, and parses by
 * wrapping the ContentId it reads in a new IdContainer. During a merge parse, the new container is
 * also registered with the parser's fixup registrar. IsSet treats a null container and one holding
 * EmptyId as the same unset state. A deep copy makes a new container with the same identifier.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel.Persistence
{
    internal sealed class IdContainerSerializer : IdSerializer
    {
        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var idContainer = (IdContainer)value;
            // Only the identifier is written; the container object adds nothing to the output.
            base.Generate(symbol, generator, idContainer.Identifier);
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            object idValue;
            if (base.TryParse(symbol, parser, out idValue))
            {
                var idContainer = new IdContainer((ContentId)idValue);
                // The registration happens only for merge parses; other parse reasons return the
                // container as it was parsed.
                if (parser.ParseReason == ParseReason.Merge)
                {
                    parser.FixupRegistrar.RegisterIdentifierFixup(idContainer);
                }
                value = idContainer;
                return true;
            }

            return false;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, NationalInstruments.SourceModel.Element element, object currentValue, object defaultValue)
        {
            var defaultIdContainer = (IdContainer)defaultValue;
            var currentIdContainer = (IdContainer)currentValue;

            // Four cases: default and current both unset gives false; only one of them unset gives
            // true; both set gives true only when the identifiers differ. For example, default
            // EmptyId and current null gives false.
            if (defaultIdContainer == null || defaultIdContainer.Identifier == ContentId.EmptyId)
            {
                if (currentIdContainer == null || currentIdContainer.Identifier == ContentId.EmptyId)
                {
                    return false;
                }
                return true;
            }
            else
            {
                if (currentIdContainer == null || currentIdContainer.Identifier == ContentId.EmptyId)
                {
                    return true;
                }
                return currentIdContainer.Identifier != defaultIdContainer.Identifier;
            }
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, NationalInstruments.SourceModel.Element owner, out object copiedValue)
        {
            copiedValue = null;
            // A missing value, or one that is not an IdContainer, gives false with a null copy.
            var idContainer = owner.GetPropertyValue(symbol) as IdContainer;
            if (idContainer == null)
            {
                return false;
            }
            copiedValue = new IdContainer(idContainer.Identifier);
            return true;
        }
    }
}
