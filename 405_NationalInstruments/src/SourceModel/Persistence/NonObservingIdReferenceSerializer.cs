using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel.Persistence
{
    // Written new (309's data accessors write the data item they access with it, PropertySerializers.
    // NonObservingIdentifierReferenceSerializer): no part holds it.

    /// <summary>
    /// Serializes a property whose value is another content of the file by that content's identifier. Once the file is
    /// read, the property is set to the content the transaction registered under the identifier (after a merge, its new
    /// identifier); an identifier that names no content leaves the property as it is. The property holds the content
    /// itself and does not observe it.
    /// </summary>
    public sealed class NonObservingIdReferenceSerializer : IdReferenceBaseSerializer
    {
        /// <summary>The name of the fixup that sets the references read.</summary>
        public const string NonObservingIdReferenceFixupName = "NonObservingIdReferenceFixup";

        /// <inheritdoc />
        public override void RegisterPostParseFixup(SerializablePropertySymbol symbol, IElementPropertyParser parser, IdContainer idContainer)
        {
            parser.FixupRegistrar?.AddPostParseFixupOrder(NonObservingIdReferenceFixupName, IdReferenceFixup.Name);
            parser.RegisterPostParseFixup(
                (element, services) =>
                {
                    if (services != null
                        && services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary.TryGetValue(idContainer.Identifier, out var referred))
                    {
                        element.SetPropertyValue(symbol, referred);
                    }
                },
                NonObservingIdReferenceFixupName);
        }
    }
}
