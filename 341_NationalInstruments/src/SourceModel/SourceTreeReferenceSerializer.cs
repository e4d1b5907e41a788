/*
 * Writes a Tree or Mapping property value as an unescaped content identifier from its nearest
 * serialization root; parsing reads nothing back.
 */
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    internal sealed class SourceTreeReferenceSerializer : BaseSystemModelPropertySerializer
    {
        private static readonly SourceTreeReferenceSerializer _instance = new SourceTreeReferenceSerializer();

        public static SourceTreeReferenceSerializer Instance { get { return _instance; } }

        /// <inheritdoc />
        public override void Generate(DynamicProperties.SerializablePropertySymbol symbol, Persistence.IElementPropertyGenerator generator, object value)
        {
            var tree = value as Tree;
            var mapping = value as Mapping;
            // A Tree owned by a Mapping is written as that Mapping; otherwise mapping becomes null
            // and the tree itself is written.
            if (tree is not null)
            {
                mapping = tree.Owner as Mapping;
            }

            Log.Assert(3616641911u, tree is not null || mapping is not null, "Unexpected");
            Content contentForSuperimposition = mapping ?? (Content)tree;

            // The identifier comes from the first ancestor implementing ISerializationRoot in
            // escaped form and is unescaped before writing.
            var serializedReference = ((Element)contentForSuperimposition).GetFirstAncestorOfType<ISerializationRoot>().GetEscapedContentIdentifier(contentForSuperimposition);
            serializedReference = ContentReferenceHelpers.Unescape(serializedReference);
            generator.WriteValue(serializedReference);
        }

        /// <inheritdoc />
        public override bool TryParse(DynamicProperties.SerializablePropertySymbol symbol, Persistence.IElementPropertyParser parser, out object value)
        {
            // Parsing always succeeds with a null value, so the written text is accepted but not
            // resolved back to content.
            value = null;
            return true;
        }
    }
}
