/*
 * Turns a collection of content items into a text property and back. Generate writes a T: or F:
 * flag, taken from the auto-remove delegate, followed by comma-separated identifiers. TryParse
 * reads the flag, builds an empty collection through the create delegate and turns each identifier
 * into a resolver. It then registers a post-parse fixup that resolves the identifiers and adds the
 * items. The two delegates let one class serve several collection kinds, and the virtual
 * identifier methods let subclasses change how identifiers are read and written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
   internal class BaseContentCollectionSerializer<T> : BaseSystemModelPropertySerializer
      where T : Content
   {
      /// <summary>
      /// Builds the empty collection in TryParse from the owner, the property symbol and the parsed
      /// auto-remove flag.
      /// </summary>
      private CreateNewCollectionInstance<T> _createDelegate;
      /// <summary>
      /// Reports whether a collection removes its items automatically; it decides both the written
      /// flag and whether FixUpIdList registers the collection as an observer of each added item.
      /// </summary>
      private AutomaticallyRemoveItems<T> _autoRemoveDelegate;

      public BaseContentCollectionSerializer(CreateNewCollectionInstance<T> createDelegate, AutomaticallyRemoveItems<T> autoRemoveDelegate)
      {
         _createDelegate = createDelegate;
         _autoRemoveDelegate = autoRemoveDelegate;
      }

      protected virtual bool TryResolveIdentifier(string id, NationalInstruments.SourceModel.Persistence.IElementPropertyParser parser, out IContentReferenceResolver resolver)
      {
         resolver = new IdentifierResolver(id, parser);
         return true;
      }

      protected virtual string GenerateIdentifier(Content content, IElementPropertyGenerator generator)
      {
         return content.Identifier.IdToString();
      }

      protected virtual IEnumerable<string> SplitStringIntoList(string serializedList, IElementPropertyParser parser)
      {
         // Example: "a, ,b" gives "a" and "b"; empty and blank entries are dropped.
         return serializedList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).Where(item => !string.IsNullOrEmpty(item));
      }

      /// <summary>
      /// Runs as the post-parse fixup, when identifiers can be looked up. Items are added in list
      /// order, and a resolver that yields null or a non-T item stops the loop with
      /// InvalidParseException, with the earlier items already added.
      /// </summary>
      private void FixUpIdList(ICollection<T> collection, IElementServices services, IList<IContentReferenceResolver> resolvers)
      {
         foreach (IContentReferenceResolver resolver in resolvers)
         {
            T content = resolver.Resolve(services) as T;
            if (content != null)
            {
               collection.Add(content);
               if (_autoRemoveDelegate(collection))
               {
                  IObserveContent observer = collection as IObserveContent;
                  if (observer != null)
                  {
                     services.GetTransactionServices().TransactionRecruiter.IdentifierDictionary.RegisterObserver(content, observer);
                  }
               }
            }
            else
            {
               throw new InvalidParseException();
            }
         }
      }

      public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
      {
         ICollection<T> collection = value as ICollection<T>;
         string suffix = _autoRemoveDelegate(collection) ? "T:" : "F:";
         if (collection != null)
         {
            // With items whose identifiers are a and b and auto-remove on, the written value is
            // "T:a,b".
            generator.WriteValue(suffix + String.Join(",", collection.Select(content => GenerateIdentifier(content, generator))));
         }
         else
         {
            generator.WriteValue(String.Empty);
         }
      }

      public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
      {
         if (string.IsNullOrEmpty(parser.PropertyValue.Trim()))
         {
            // An empty value is what Generate writes for a null collection.
            value = null;
            return true;
         }
         // Splitting at most once keeps any later colons in the identifier list, so "T:a,b" gives
         // "T" and "a,b". A value with no colon gives one part, so combined[1] throws and is
         // turned into the FormatException below.
         string[] combined = parser.PropertyValue.Trim().Split(new[] { ':' }, 2);

         List<IContentReferenceResolver> resolverList = new List<IContentReferenceResolver>();
         ICollection<T> collection;
         try
         {
            // Any flag other than exactly "T", such as "F" or "t", means auto-remove is off.
            collection = _createDelegate(parser.Owner, symbol, combined[0] == "T");
            IEnumerable<string> splitIdList = SplitStringIntoList(combined[1], parser);
            foreach (string id in splitIdList)
            {
               IContentReferenceResolver resolver;
               if (TryResolveIdentifier(id, parser, out resolver))
               {
                  resolverList.Add(resolver);
               }
            }
         }
         catch (IndexOutOfRangeException)
         {
            throw new FormatException("Expected ID list to be in the format (T/F):rest-of-list");
         }
         value = collection;
         // The collection is returned empty here. Its items are added only when the parser runs
         // this fixup, which captures both the collection and the resolver list.
         parser.RegisterPostParseFixup((owner, services) => FixUpIdList(collection, services, resolverList), "BaseContentCollectionSerializerPostParseFixup");
         return true;
      }
   }
}
