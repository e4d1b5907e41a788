using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
   /// <summary>
   /// This small wrapper class is used instead of a delegate in order to avoid unnecessary
   /// allocations in IdContainer.SetIdentifier.
   /// </summary>
   class IdentifierResolver : IContentReferenceResolver
   {
      /// <summary>
      /// Holds the parsed id; RegisterIdentifierFixup may rewrite it while loading, so it is read
      /// only when Resolve runs.
      /// </summary>
      private IdContainer _container;

      public IdentifierResolver(string id, IElementPropertyParser parser)
      {
         // A malformed id throws here, at parse time.
         _container = new IdContainer(ContentId.Parse(id));
         parser.RegisterIdentifierFixup(_container);
      }

      /// <summary>
      /// Resolve how to resolve a piece of content.
      /// </summary>
      /// <param name="services">The services.</param>
      /// <returns>The resolved content; otherwise, null if you can't.</returns>
      public Content Resolve(IElementServices services)
      {
         Content resolvedContent;
         // Returns null when the id is not in the transaction's identifier dictionary, and callers
         // decide whether that is an error.
         if (services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary.TryGetValue(_container.Identifier, out resolvedContent))
         {
            return resolvedContent;
         }
         return null;
      }
   }
}
