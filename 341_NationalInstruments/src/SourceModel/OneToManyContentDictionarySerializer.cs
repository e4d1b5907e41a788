using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System;

namespace NationalInstruments.SourceModel
{
  /// <summary>
  /// A serializer that can read and write properties that are of the type: TransactedOneToManyDictionary with all types derived from Content
  /// </summary>
  public class OneToManyContentDictionarySerializer<TKey, TValue> : BaseSystemModelPropertySerializer
    where TKey : Content
    where TValue : Content
  {
    
    /// <summary>
    /// Instance of the serializer
    /// </summary>
    public static IElementPropertySerializer Instance => _singletonInstance;

    /// <summary>
    /// Tries to resolve the Identifier (ContentId) to an Content object
    /// </summary>
    /// <param name="id">The identifier to load</param>
    /// <param name="host">The host.</param>
    /// <param name="services">The services.</param>
    /// <param name="content">The resolved Content object</param>
    /// <returns>true if it could resolve the identifier, otherwise false</returns>
    protected virtual bool TryResolveIdentifier(string id, ICompositionHost host, IElementServices services, out Content? content)
    {
      // Identifiers resolve only against content already registered with this transaction's
      // recruiter, so resolution must run after the referenced content has been parsed.
      ITransactionServices transactionServices = services.GetTransactionServices();
      ContentId contentId = ContentId.Parse(id);

      // Fails when the id is unknown, and the caller then skips the entry instead of throwing.
      return transactionServices.TransactionRecruiter.IdentifierDictionary.TryGetValue(contentId, out content);
    }

    /// <summary>
    /// Generates the Identifer (Identifier.IdToString) from an Content object
    /// </summary>
    /// <param name="content">The content to generate an Identifier string for</param>
    /// <param name="generator">The generator.</param>
    /// <returns></returns>
    protected virtual string GenerateIdentifier(Content content, IElementPropertyGenerator generator)
    {
      return content.Identifier.IdToString();
    }

    /// <summary>
    /// Splits the string into a list of KeyValuePairs
    /// </summary>
    private IEnumerable<KeyValuePair<string, ISet<string>>> SplitStringIntoListOfPairs(string serializedDictionary, IElementPropertyParser parser)
    {
      // The format is "key:value1:value2, key2:value3". Empty entries between commas are dropped,
      // and each entry is trimmed.
      IEnumerable<string> listOfKeyValues = serializedDictionary.Split(new char[] { ',' },
          StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim());
      foreach (string pair in listOfKeyValues)
      {
        string[] list = pair.Split(':').Select(item => item.Trim()).ToArray();
        // Entries with no value, or with an empty segment such as "a::b", are skipped as a whole
        // rather than partly read.
        if (list.Length < 2 || list.Where(string.IsNullOrEmpty).Any())
        {
          continue;
        }
        // The first segment is the key and the rest are values, with duplicates removed by the
        // set. For example "k:v1:v2:v1" gives key k and values {v1, v2}.
        yield return new KeyValuePair<string, ISet<string>>(list[0], new HashSet<string>(list.Skip(1)));
      }
    }

    private void ResolveKeyValuePair(PropertySymbol symbol, Element owner, IElementServices services, ICompositionHost host, 
      string keyId, ISet<string> valueIdSet)
    {
      // The property may still hold no dictionary, or a dictionary of another type; it is created
      // lazily below only when a pair actually resolves.
      TransactedOneToManyDictionary<TKey, TValue>? dictionary = owner.GetPropertyValue(symbol) as TransactedOneToManyDictionary<TKey, TValue>;

      Content? content;
      TKey? key = default;
      TValue? value = default;

      if (TryResolveIdentifier(keyId, host, services, out content))
      {
        key = content as TKey;
      }
      foreach(var idItem in valueIdSet)
      {
        value = default;
        if (TryResolveIdentifier(idItem, host, services, out content))
        {
          // value is reset for each id, so an unresolved id is skipped and adds nothing.
          value = content as TValue;
        }

        // A key that fails to resolve, or a value of the wrong content type, means nothing is
        // added for that value.
        if (key != null && value != null)
        {
          if (dictionary == null)
          {
            dictionary = new TransactedOneToManyDictionary<TKey, TValue>(owner);
            owner.SetPropertyValue(symbol, dictionary);
          }
          dictionary.Add(key, value);
        }
      }
    }

    /// <inheritdoc/>
    public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, 
      object value)
    {
      var dictionary = value as TransactedOneToManyDictionary<TKey, TValue>;
      // Writes the format that SplitStringIntoListOfPairs reads back: pairs joined by ", " and a
      // key followed by its values, all separated by ":".
      string serializedList = string.Join(", ",
          dictionary!.Keys.Select(item => $"{GenerateIdentifier(item, generator)}:{string.Join(":", dictionary[item].Select(x => GenerateIdentifier(x, generator)).ToArray())}"));
      generator.WriteValue(serializedList);
    }

    /// <inheritdoc/>
    public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object? value)
    {
      string input = parser.PropertyValue.Trim();

      // The returned dictionary starts empty; the entries are filled in only by the fixups
      // registered below, once all ids can be resolved.
      value = new TransactedOneToManyDictionary<TKey, TValue>(parser.Owner);
    
      foreach (KeyValuePair<string, ISet<string>> keyValue in SplitStringIntoListOfPairs(input, parser))
      {
        string keyId = keyValue.Key;
        ISet<string> valueIdSet = keyValue.Value;
        // Locals are copied per iteration, so each fixup closure resolves its own pair.
        parser.RegisterPostParseFixup((Element owner, IElementServices services) =>
        {
          ResolveKeyValuePair(symbol, owner, services, parser.Host, keyId, valueIdSet);
        });
      }
      // Always succeeds, even on empty or malformed input, because bad entries are skipped
      // silently.
      return true;
    }

    /// <summary>
    /// Private singleton, retrive it through Instance.
    /// </summary>
    private static readonly OneToManyContentDictionarySerializer<TKey, TValue> _singletonInstance
      = new OneToManyContentDictionarySerializer<TKey, TValue>();
  } 
}
