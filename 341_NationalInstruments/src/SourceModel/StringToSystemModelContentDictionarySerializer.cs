using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Serializes immutable dictionaries of type [<see cref="string"/>, <typeparamref name="T"/>].
    /// <br/>
    /// For serializing, each value's serialized form is the concatenation of the serialized representation of
    /// its keys (which are already strings), followed by a colon, followed by the <see cref="BaseSystemModelPropertySerializer"/>
    /// representation for the value object.
    /// <br/>
    /// For deserializing, the innermost property serializer must be one that can always parse, but not
    /// be dependent upon other parsed model content for its resolution (it must be sure to Parse Successfully).
    /// <b>The Inner Property Serializer cannot rely on any Element Fix up steps.</b>
    /// Since the innermost serialization cannot rely on any element resolution, any ModelParserExceptions
    /// will result in a critical merge request log, discarding all the serialized information.
    /// </summary>
    /// <typeparam name="T">Type of the values in the containing dictionary.</typeparam>
    public class StringToSystemModelContentDictionarySerializer<T> : BaseSystemModelPropertySerializer
        where T : ISystemModelContent
    {
        private static readonly StringToSystemModelContentDictionarySerializer<T> _instance = new StringToSystemModelContentDictionarySerializer<T>();

        /// <summary>
        /// Gets a singleton instance of a StringSourceModelDictionarySerializer.
        /// </summary>
        public static StringToSystemModelContentDictionarySerializer<T> Instance
        {
            get { return _instance; }
        }

        private StringToSystemModelContentDictionarySerializer()
            : base()
        {
        }

        /// <inheritdoc />
        public override void Generate(DynamicProperties.SerializablePropertySymbol symbol, Persistence.IElementPropertyGenerator generator, object value)
        {
            // A value that is not this dictionary type becomes null and throws on the OrderBy
            // below.
            var serializedValues = value as ImmutableDictionary<string, T>;
            // Sorted by key so the same dictionary always writes the same text. For example, {b:
            // X, a: null} is written as "a:, b:" followed by X's path, with a null value written
            // as an empty path.
            generator.WriteValue(string.Join(
                ", ",
                serializedValues.OrderBy(d => d.Key)
                    .Select(item => item.Key + ":" + GenerateIdentifier(item.Value, generator))));
        }

        private static string GenerateIdentifier(T process, Persistence.IElementPropertyGenerator generator)
        {
            if (process is null)
            {
                return string.Empty;
            }

            return process.GetSystemModelPath();
        }

        private static IEnumerable<KeyValuePair<string, string>> SplitStringIntoListOfPairs(string serializedDictionary, Persistence.IElementPropertyParser parser)
        {
            // Keys and paths must not contain commas, because a comma always splits entries. Empty
            // entries are skipped.
            foreach (var item in serializedDictionary.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()))
            {
                // The first colon splits the entry, so the key must not contain one but the path
                // may.
                var index = item.IndexOf(':');
                // A missing colon, or one at the start, rejects the whole property. index <
                // item.Length is always true once IndexOf has found a colon.
                if (index > 0 && index < item.Length)
                {
                    var propertyType = item.Substring(0, index)
                        .Trim();
                    var propertyValue = item
                        .Substring(index + 1, item.Length - index - 1)
                        .Trim();

                    if (!string.IsNullOrEmpty(propertyType))
                    {
                        yield return new KeyValuePair<string, string>(propertyType, propertyValue);
                    }
                    else
                    {
                        throw new ModelParserException();
                    }
                }
                else
                {
                    throw new ModelParserException();
                }
            }
        }

        /// <inheritdoc />
        public override bool TryParse(DynamicProperties.SerializablePropertySymbol symbol, Persistence.IElementPropertyParser parser, out object value)
        {
            // Null entries go into the dictionary right away; entries with a path wait for the
            // fixup, because their content cannot be resolved until parsing is done.
            var outputDictionaryBuilder = ImmutableDictionary.CreateBuilder<string, T>();
            var resolverList = new List<Tuple<string, SystemModelPathResolver>>();
            foreach (var pair in SplitStringIntoListOfPairs(parser.PropertyValue.Trim(), parser))
            {
                var serializedKey = pair.Key;
                var serializedValue = pair.Value;

                if (!string.IsNullOrEmpty(serializedValue))
                {
                    var resolver = new SystemModelPathResolver(serializedValue, parser);
                    resolverList.Add(new Tuple<string, SystemModelPathResolver>(serializedKey, resolver));
                }
                else
                {
                    // Add throws on a duplicate key, whereas the AddRange in the fixup is where
                    // duplicate path keys fail.
                    outputDictionaryBuilder.Add(serializedKey, default(T));
                }
            }

            var outputDictionary = outputDictionaryBuilder.ToImmutable();
            // The parsed value at first holds only the null entries; the fixup adds the resolved
            // ones later.
            parser.Parser.RegisterPostParseFixup(parser.Owner, (e, s) => PostParseFixup(symbol, e, outputDictionary, resolverList), "StringToSystemModelDictionaryContentPostParseFixup");
            // Runs after the id-reference and mapping fixups so the superimposed content already
            // exists when the paths are resolved.
            parser.Parser.AddPostParseFixupOrder("IdReferenceFixup", "StringToSystemModelDictionaryContentPostParseFixup");
            parser.Parser.AddPostParseFixupOrder("MappingPostParseFixup", "StringToSystemModelDictionaryContentPostParseFixup");
            value = outputDictionary;
            return true;
        }

        private static void PostParseFixup(DynamicProperties.SerializablePropertySymbol symbol, Element e, ImmutableDictionary<string, T> outputDictionary, List<Tuple<string, SystemModelPathResolver>> resolverList)
        {
            var fixedDictionary = new List<KeyValuePair<string, T>>();
            foreach (var resolverPair in resolverList)
            {
                var itemKey = resolverPair.Item1;
                var containedPath = resolverPair.Item2.Resolve();

                // Paths are resolved against the root superimposition of the facade that owns the
                // element.
                var rootContentIdentifier = ((SystemFacade)SystemModelCoreUtilities.FindSystemModelFacade<IFacade>(e)).RootSuperimposition.Identifier;
                var resolvedContent = containedPath.ResolveSuperimposedContent(rootContentIdentifier, e.TransactionRecruiter, false);
                // The cast throws if the resolved content is not a T.
                fixedDictionary.Add(new KeyValuePair<string, T>(itemKey, (T)resolvedContent));
            }

            outputDictionary = outputDictionary.AddRange(fixedDictionary);
            var eAsIPropertyWriter = e;
            // Compared by reference to the stored value, so the property is written only when the
            // stored dictionary is a different instance.
            if (eAsIPropertyWriter.GetPropertyValue(symbol) as ImmutableDictionary<string, T> != outputDictionary)
            {
                eAsIPropertyWriter.SetPropertyValue(symbol, outputDictionary);
            }
        }
    }
}
