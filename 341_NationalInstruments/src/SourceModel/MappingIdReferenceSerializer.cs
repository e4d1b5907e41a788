/*
 * Handles id-reference properties for mappings when a document is parsed. For each property it
 * registers a fixup that runs after the parse. The fixup looks up the stored ContentId in the
 * transaction recruiter's identifier dictionary and, if found, writes the resolved content into
 * the property.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.SourceModel;

internal sealed class MappingIdReferenceSerializer : IdReferenceBaseSerializer
{
    public static MappingIdReferenceSerializer Instance { get; } = new();

    private static void FixupIdReference(Element owner, ContentId id, PropertySymbol symbol, IElementServices? services)
    {
        Content? resolvedReference;
        // If services is null or the id is not in the dictionary, the property is left unchanged
        // and no error is raised.
        if (services != null &&
            services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary.TryGetValue(id, out resolvedReference))
        {
            owner.SetPropertyValue(symbol, resolvedReference);
        }
    }

    public override void RegisterPostParseFixup(SerializablePropertySymbol symbol, IElementPropertyParser parser, IdContainer idContainer)
    {
        // The lambda reads idContainer.Identifier when the fixup runs, not when it is registered.
        parser.RegisterPostParseFixup(
            (element, services) => { FixupIdReference(element, idContainer.Identifier, symbol, services); },
            MappingIdReferenceFixupName);
    }

    public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
    {
        get
        {
            // The system-model namespace at VersionZero comes first, then every entry from the
            // base class.
            yield return new ParsableNamespaceVersionCompatibility(SystemModelNamespace.Namespace, NamespaceSchema.VersionZero);
            foreach (ParsableNamespaceVersionCompatibility namespaceCompatibility in base.ParsableNamespaceVersionCompatibility)
            {
                yield return namespaceCompatibility;
            }
        }
    }

    public const string MappingIdReferenceFixupName = "MappingIdReferenceFixup";
}
