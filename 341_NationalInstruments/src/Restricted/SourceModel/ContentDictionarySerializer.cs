/*
 * Turns a dictionary of content keys and values into text and back. Generate writes a T: or F:
 * auto-remove flag and then key:value identifier pairs joined by ", ". TryParse reads the flag,
 * creates an empty dictionary and registers one post-parse fixup per well-formed pair. Each fixup
 * resolves both sides and adds the pair to the dictionary the owner holds at that time, creating
 * one if needed. Unlike the collection serializer, a pair that fails to resolve is skipped instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
   internal class ContentDictionarySerializer<TKey, TValue> : BaseSystemModelPropertySerializer
      where TKey : Content
      where TValue : Content
   {
      public static IElementPropertySerializer Instance
      {
         get { return _singletonInstance; }
      }
      private static readonly ContentDictionarySerializer<TKey, TValue> _singletonInstance = new ContentDictionarySerializer<TKey, TValue>();

      protected virtual bool TryResolveIdentifier(string id, IElementPropertyParser parser, out IContentReferenceResolver resolver)
      {
         resolver = new IdentifierResolver(id, parser);
         return true;
      }

      protected virtual string GenerateIdentifier(Content content, IElementPropertyGenerator generator)
      {
         return content.Identifier.IdToString();
      }

      protected virtual IEnumerable<KeyValuePair<string, string>> SplitStringIntoListOfPairs(string serializedDictionary, IElementPropertyParser parser)
      {
         // Example: "a:b, c, d:e:f, g:h" keeps only (a,b) and (g,h). An item needs exactly one
         // colon with non-empty text on both sides, and every other item is dropped without error.
         IEnumerable<string> splitList = serializedDictionary.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim());
         foreach (string item in splitList)
         {
            string[] keyValuePair = item.Split(':').Select(i => i.Trim()).ToArray();
            if (keyValuePair.Length == 2 && !String.IsNullOrEmpty(keyValuePair[0]) && !String.IsNullOrEmpty(keyValuePair[1]))
            {
               yield return new KeyValuePair<string, string>(keyValuePair[0], keyValuePair[1]);
            }
         }
      }

      private void ResolveKeyValuePair(PropertySymbol symbol, Element owner, IElementServices services, IContentReferenceResolver keyResolver, IContentReferenceResolver valueResolver)
      {
         // The dictionary is read from the owner when the fixup runs rather than captured from
         // TryParse. If the property holds none, a new one with auto-remove on is created and
         // stored.
         ContentDictionary<TKey, TValue> dictionary = owner.GetPropertyValue(symbol) as ContentDictionary<TKey, TValue>;
         TKey key = keyResolver.Resolve(services) as TKey;
         TValue value = valueResolver.Resolve(services) as TValue;
         if (key != null && value != null)
         {
            if (dictionary == null)
            {
               dictionary = new ContentDictionary<TKey, TValue>(owner, symbol, true);
               owner.SetPropertyValue(symbol, dictionary);
            }
            ITransactionServices transactionServices = services.GetTransactionServices();
            dictionary.RegisterObserver(key, transactionServices.TransactionRecruiter);
            dictionary.RegisterObserver(value, transactionServices.TransactionRecruiter);
            dictionary.Add(key, value);
         }
      }

      public override void Generate(SerializablePropertySymbol symbol, NationalInstruments.SourceModel.Persistence.IElementPropertyGenerator generator, object value)
      {
         ContentDictionary<TKey, TValue> dictionary = value as ContentDictionary<TKey, TValue>;
         string suffix = dictionary.AutomaticallyRemoveItems ? "T:" : "F:";
         // With pairs (a,b) and (c,d) and auto-remove off, the written value is "F:a:b, c:d"; the
         // parser trims the spaces back off.
         generator.WriteValue(suffix + String.Join(", ", dictionary.Select(item => GenerateIdentifier(item.Key, generator) + ":" + GenerateIdentifier(item.Value, generator))));
      }

      public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
      {
         // Only the first colon splits off the flag, so "T:a:b" gives "T" and "a:b".
         string[] combined = parser.PropertyValue.Trim().Split(new[] { ':' }, 2);

         ContentDictionary<TKey, TValue> dictionary = new ContentDictionary<TKey, TValue>(parser.Owner, symbol, combined[0] == "T");

         IEnumerable<KeyValuePair<string, string>> idList = SplitStringIntoListOfPairs(combined[1], parser);
         foreach (KeyValuePair<string, string> pair in idList)
         {
            IContentReferenceResolver keyResolver, valueResolver;
            // The resolvers are declared inside the loop body, so each fixup lambda captures its
            // own pair.
            if (TryResolveIdentifier(pair.Key, parser, out keyResolver) && TryResolveIdentifier(pair.Value, parser, out valueResolver))
            {
               parser.RegisterPostParseFixup((owner, services) => ResolveKeyValuePair(symbol, owner, services, keyResolver, valueResolver));
            }
         }

         value = dictionary;
         return true;
      }
   }
}
