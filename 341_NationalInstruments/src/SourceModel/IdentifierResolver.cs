using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    internal sealed class IdentifierResolver : IContentReferenceResolver
    {
        private readonly IdContainer _container;

        public IdentifierResolver(string id, IElementPropertyParser parser)
        {
            // The identifier is registered for fixup, so after a copy it may be remapped before
            // Resolve reads it.
            _container = new IdContainer(ContentId.Parse(id));
            parser.RegisterIdentifierFixup(_container);
        }

        public Content Resolve(IElementServices services)
        {
            // We may get a default ID in cases where our reference pointed to an invalid or removed element
            if (services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary
                .TryGetValue(_container.Identifier, out Content result))
            {
                // Ids with no live content, such as removed elements, resolve to null.
                return result;
            }

            return null;
        }
    }
}
