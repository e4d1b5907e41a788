/*
 * Resolves references between model elements after parsing, through one shared serializer
 * instance. For each serialized reference, it registers a post-parse fixup that looks up the
 * stored identifier in the current transaction's identifier dictionary and, if found, assigns the
 * referred element to the property. Each fixup is ordered relative to the mapping post-parse
 * fixup. The serializer also declares the SystemModelCore namespace at version zero as parsable,
 * in addition to the base class's entries.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An IdReferenceBaseSerializer that serializes references to another model element. Supported for serializing references to a model context within the same structural transaction.
    /// </summary>
    public sealed class SystemDiagramIdReferenceSerializer : IdReferenceBaseSerializer
    {
        private static readonly SystemDiagramIdReferenceSerializer _instance = new SystemDiagramIdReferenceSerializer();

        /// <summary>
        /// The fixup name registered by this serializer.
        /// </summary>
        public const string SystemDiagramIdReferenceFixupName = "SystemDiagramIdReferenceFixup";

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static SystemDiagramIdReferenceSerializer Instance => _instance;

        /// <summary>
        /// Does nothing when no services are supplied or the identifier is absent from the
        /// dictionary, leaving the property as parsed. Only elements registered within the same
        /// transaction can therefore be resolved.
        /// </summary>
        private static void FixupIdReference(Element owner, ContentId id, PropertySymbol symbol, IElementServices services)
        {
            if (services == null || !services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary.TryGetValue(id, out var referredElement))
            {
                return;
            }

            owner.SetPropertyValue(symbol, referredElement);
        }

        /// <inheritdoc />
        public override void RegisterPostParseFixup(SerializablePropertySymbol symbol, IElementPropertyParser parser, IdContainer idContainer)
        {
            // The lambda reads idContainer.Identifier when the fixup runs, not when it is
            // registered. Every reference shares the same fixup name.
            parser.RegisterPostParseFixup(
                (element, services) => FixupIdReference(element, idContainer.Identifier, symbol, services),
                SystemDiagramIdReferenceFixupName);

            // Pairs the mapping fixup name with this fixup's name in the parser's ordering table,
            // so the lookup is sequenced relative to the mapping step.
            parser.Parser.AddPostParseFixupOrder(
                "MappingPostParseFixup",
                SystemDiagramIdReferenceFixupName);
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // This entry is yielded before the base compatibilities, which follow unchanged.
                yield return new ParsableNamespaceVersionCompatibility(
                    "http://www.ni.com/SystemDesigner/SystemModelCore",
                    NamespaceSchema.VersionZero);
                foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return compatibility;
                }
            }
        }
    }
}
