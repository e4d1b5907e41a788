using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Serializer that handles all "collection" properties within the model.  For example
    /// an array of connectors or problems.
    /// </summary>
    /// <typeparam name="T">Type of content that the array/collection is composed of</typeparam>
    internal class BaseContentCollectionSerializer<T> : BaseSystemModelPropertySerializer
        where T : Content
    {
        /// <summary>
        /// Creates the collection. Its third argument tells it whether to auto-remove deleted
        /// targets.
        /// </summary>
        private readonly CreateNewCollectionInstance<T>     _createDelegate;
        /// <summary>
        /// Reports whether a collection removes items when their targets are deleted. This decides
        /// the saved T:/F: prefix.
        /// </summary>
        private readonly AutomaticallyRemoveItems<T>        _autoRemoveDelegate;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseContentCollectionSerializer{T}"/> class.
        /// </summary>
        /// <param name="createDelegate">Delegate method used to create new collection instances.</param>
        /// <param name="autoRemoveDelegate">Delegate method used to determine whether the created collection should remove all targets when they are deleted, or leave them as "broken".</param>
        public BaseContentCollectionSerializer(CreateNewCollectionInstance<T> createDelegate, AutomaticallyRemoveItems<T> autoRemoveDelegate)
        {
            _createDelegate = createDelegate;
            _autoRemoveDelegate = autoRemoveDelegate;
        }

        /// <summary>
        /// Method called when attempting to convert an identifier into a reference resolver.
        /// </summary>
        /// <param name="id">String value of the identifier, which should/may be decorated for a given requirement (cross-document ref, catalog ref, etc.)</param>
        /// <param name="parser">Element Property Parser that is currently being used to parse this property out of the model</param>
        /// <param name="resolver">The resolved reference(s).</param>
        protected virtual bool TryResolveIdentifier(string id, IElementPropertyParser parser, out IContentReferenceResolver resolver)
        {
            resolver = new IdentifierResolver(id, parser);
            return true;
        }

        /// <summary>
        /// Method called when generating an identifier for a content reference.
        /// </summary>
        /// <param name="content">Instance of content being converted into an identifier.</param>
        /// <param name="generator">Element Property Generator.</param>
        protected virtual string GenerateIdentifier(Content content, IElementPropertyGenerator generator)
        {
            return content.Identifier.IdToString();
        }

        /// <summary>
        /// Method called to split the saved string into a collection of string references that can then be resolved.
        /// </summary>
        /// <param name="serializedList">String value of the complete list that we're serialized.</param>
        /// <param name="parser">Element Property Parser that is currently being used to parse this property out of the model</param>
        protected virtual IEnumerable<string> SplitStringIntoList(string serializedList, IElementPropertyParser parser)
        {
            // Splits on commas and drops blank entries, so "a, ,b" gives ["a","b"]. IDs that
            // contain commas need the override.
            return serializedList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(item => item.Trim())
                        .Where(item => !String.IsNullOrEmpty(item));
        }

        /// <summary>
        /// Resolves references to content IDs
        /// </summary>
        private void FixUpIdList(ICollection<T> collection, IElementServices services, IList<IContentReferenceResolver> resolvers)
        {
            foreach (var resolver in resolvers)
            {
                // Every ID must resolve to a T. One unresolved or mistyped reference makes the
                // whole parse fail.
                if (resolver.Resolve(services) is T content)
                {
                    collection.Add(content);
                    // An observer is registered only for auto-removing collections, so that
                    // deleting a target removes it from the collection.
                    if (_autoRemoveDelegate(collection))
                    {
                        if (collection is IObserveContent observer)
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

        #region ISerializer Members

        public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
        {
            var idList = value as ICollection<T>;
            // The prefix is worked out before the null check, so the delegate also gets called
            // with a null collection.
            var prefix = _autoRemoveDelegate(idList) ? "T:" : "F:";

            if (idList != null)
            {
                // Example: an auto-removing collection with IDs 3 and 7 is saved as "T:3,7".
                generator.WriteValue(prefix + String.Join(",", idList.Select(content => GenerateIdentifier(content, generator))));
            }
            else
            {
                // A null collection is saved as an empty string with no prefix. That string parses
                // back as a null collection.
                generator.WriteValue(String.Empty);
            }
        }

        public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
        {
            // Prefix is used to determine whether we delete or remove targets.
            // T:<anything> == auto-delete items from the collection when their targets are deleted
            // F:<anything> == don't automatically delete items from the collection
            var prefixCheck = parser.PropertyValue.Trim().Split(new[] { ':' }, 2);
            if (prefixCheck.Length == 1 && prefixCheck[0].Length == 0)
            {
                value = null;
                return true;
            }

            var resolverList = new List<IContentReferenceResolver>();

            ICollection<T> generatedCollection;

            try
            {
                // Any first part other than "T" creates a non-auto-removing collection.
                generatedCollection = _createDelegate(parser.Owner, symbol, prefixCheck[0] == "T");

                foreach (var id in SplitStringIntoList(prefixCheck[1], parser))
                {
                    if (TryResolveIdentifier(id, parser, out var resolver))
                    {
                        resolverList.Add(resolver);
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw new FormatException("Expected ID list to be in the format (T/F):rest-of-list");
            }

            value = generatedCollection;

            // we need to do some additional considerations after things parse out
            parser.RegisterPostParseFixup(
                (owner, services) =>
                {
                    FixUpIdList(generatedCollection, services, resolverList);
                },
                "BaseContentCollectionSerializerPostParseFixup");

            return true;
        }

        #endregion ISerializer Members
    }
}
