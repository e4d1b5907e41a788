using NationalInstruments.DynamicProperties;

// Written new (declared in no part; 351's attached event serializes its source content through it): a property that
// refers to content elsewhere in the model (or outside the merged contents) is written as a resolve token the derived
// serializer makes for the content, and read back by resolving the token once the whole model is parsed, so a merge
// or a load finds the content wherever it now stands.
namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Serializes a reference to content as a token that is resolved back to the content after parsing.
    /// </summary>
    public abstract class ExternalIdReferenceForMergeSerializer : BasePropertySerializer
    {
        /// <summary>The name of the post-parse fixups that resolve the tokens.</summary>
        public const string ExternalIdReferencePostParseFixupName = "ExternalIdReferenceForMergeSerializerPostParseFixup";

        /// <summary>Gets the token that stands for the content in the file.</summary>
        /// <param name="content">The content referred to.</param>
        /// <returns>The token.</returns>
        public abstract string GetResolveTokenForContent(Content content);

        /// <summary>Resolves a token written by <see cref="GetResolveTokenForContent"/> to the content, or null.</summary>
        /// <param name="owner">The element that owns the property.</param>
        /// <param name="resolveToken">The token.</param>
        /// <param name="services">The transaction services of the owner (its identifiers), or null.</param>
        /// <returns>The content, or null when none resolves.</returns>
        public abstract Content ResolveToContent(Element owner, string resolveToken, ITransactionServices services);

        /// <inheritdoc />
        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            PropertySerializers.StringSerializer.Generate(symbol, generator, GetResolveTokenForContent(value as Content));
        }

        /// <inheritdoc />
        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            value = null;
            if (!PropertySerializers.StringSerializer.TryParse(symbol, parser, out var token))
            {
                return false;
            }
            var resolveToken = (string)token;
            parser.RegisterPostParseFixup(
                (element, services) => element.SetPropertyValue(symbol, ResolveToContent(element, resolveToken, services as ITransactionServices)),
                ExternalIdReferencePostParseFixupName);
            return true;
        }

        /// <inheritdoc />
        public override bool IsSet(SerializablePropertySymbol symbol, Element element, object currentValue, object defaultValue)
        {
            return currentValue is Content && !ReferenceEquals(currentValue, defaultValue);
        }

        /// <inheritdoc />
        public override bool TryDeepCopy(SerializablePropertySymbol symbol, Element owner, out object copiedValue)
        {
            copiedValue = owner.GetPropertyValue(symbol);
            return true;
        }
    }
}
