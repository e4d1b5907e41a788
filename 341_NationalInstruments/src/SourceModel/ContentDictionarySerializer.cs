/*
 * Converts a content dictionary to and from a single property string such as "T:k1:v1, k2:v2",
 * where the T or F prefix records AutomaticallyRemoveItems and each pair holds the identifier
 * strings of a key and a value. Parsing only splits the text into identifier pairs and queues one
 * post-parse fixup per pair. Each fixup later resolves both identifiers to content, creates the
 * dictionary on the owner if the property holds none, and adds the pair. Pairs that do not resolve
 * to a TKey and a TValue are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
namespace NationalInstruments.SourceModel
{
    internal sealed class ContentDictionarySerializer<TKey, TValue> : BaseSystemModelPropertySerializer
        where TKey : Content
        where TValue : Content
    {
        /// <summary>
        /// One shared instance exists per closed generic type.
        /// </summary>
        private static readonly ContentDictionarySerializer<TKey, TValue> _singletonInstance = new ContentDictionarySerializer<TKey, TValue>();
        public static IElementPropertySerializer Instance => _singletonInstance;
        private bool TryResolveIdentifier(string id,
            IElementPropertyParser parser,
            out IContentReferenceResolver resolver)
        {
            // Resolution is deferred: the resolver only captures the identifier and parser, and
            // this method never reports failure.
            resolver = new IdentifierResolver(id, parser);
            return true;
        }
        private string GenerateIdentifier(Content content,
            IElementPropertyGenerator generator)
        {
            return content.Identifier.IdToString();
        }
        private IEnumerable<KeyValuePair<string, string>> SplitStringIntoListOfPairs(string serializedDictionary,
            IElementPropertyParser parser)
        {
            // Example: "a:b, , c, d:e:f" yields only the pair (a, b), because empty entries are
            // removed and entries without exactly two non-empty colon-separated tokens are
            // skipped.
            foreach (var entry in serializedDictionary.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()))
            {
                var tokens = entry.Split(':').Select(item => item.Trim()).ToArray();
                if (tokens.Length == 2 && !string.IsNullOrEmpty(tokens[0]) && !string.IsNullOrEmpty(tokens[1]))
                {
                    yield return new KeyValuePair<string, string>(tokens[0], tokens[1]);
                }
            }
        }
        private void ResolveKeyValuePair(PropertySymbol symbol,
            Element owner,
            IElementServices services,
            IContentReferenceResolver keyResolver,
            IContentReferenceResolver valueResolver)
        {
            // The property may still be unset when the fixup runs, in which case the as-cast
            // yields null and a new auto-removing dictionary is created below.
            var dictionary = owner.GetPropertyValue(symbol) as ContentDictionary<TKey, TValue>;
            TKey key = keyResolver.Resolve(services) as TKey;
            TValue value = valueResolver.Resolve(services) as TValue;
            // Our dictionary contract doesn't allow null types
            if (key != null && value != null)
            {
                if (dictionary == null)
                {
                    // If we don't already have a dictionary instance, create it
                    // and set it on the owner
                    dictionary = new ContentDictionary<TKey, TValue>(owner, symbol, true);
                    owner.SetPropertyValue(symbol, dictionary);
                }
                // The dictionary will take care of hooking up the observer to the
                // new content
                var recruiter = services.GetTransactionServices().TransactionRecruiter;
                dictionary.RegisterObserver(key, recruiter);
                dictionary.RegisterObserver(value, recruiter);
                dictionary.Add(key, value);
            }
        }
        public override void Generate(SerializablePropertySymbol symbol,
            IElementPropertyGenerator generator,
            object value)
        {
            var dictionary = (ContentDictionary<TKey, TValue>)value;
            string prefix = dictionary.AutomaticallyRemoveItems ? "T:" : "F:";
            // Pairs are joined with ", "; the parser trims each entry, so the space is ignored on
            // read.
            generator.WriteValue(prefix + string.Join(", ", dictionary.Select(item => GenerateIdentifier(item.Key, generator) + ":" + GenerateIdentifier(item.Value, generator))));
        }
        public override bool TryParse(SerializablePropertySymbol symbol,
            IElementPropertyParser parser,
            out object value)
        {
            // Splitting at the first colon only separates the prefix from the pair list, which
            // itself contains colons: for "T:a:b", tokens[0] is "T" and tokens[1] is "a:b".
            var tokens = parser.PropertyValue!.Trim().Split(new[] { ':' }, 2);
            // Any prefix other than exactly "T" yields a dictionary without auto-removal.
            value = new ContentDictionary<TKey, TValue>(parser.Owner, symbol, tokens[0] == "T");
            foreach (var entry in SplitStringIntoListOfPairs(tokens[1], parser))
            {
                if (TryResolveIdentifier(entry.Key, parser, out var keyResolver)
                    && TryResolveIdentifier(entry.Value, parser, out var valueResolver))
                {
                    // The fixup runs after parsing, so identifiers of content that is parsed later
                    // in the document can still be resolved.
                    parser.RegisterPostParseFixup((owner, services) => ResolveKeyValuePair(symbol, owner, services, keyResolver, valueResolver));
                }
            }
            return true;
        }
    }
}
