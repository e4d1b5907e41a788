using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents a system model.
    /// </summary>
    [StableApi]
    public interface ISystemModelContent : IQueryService
    {
        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the alias name.
        /// </summary>
        string AliasName { get; }

        /// <summary>
        /// Gets the compositional element type of the process.
        /// </summary>
        KindInfo Kind { get; }

        /// <summary>
        /// Gets the parent process for this content, or null if no parent process exists.
        /// </summary>
        IProcess Parent { get; }

        /// <summary>
        /// Gets the tree that contains this Content. May return null if not yet instantiated.
        /// </summary>
        ITree Tree { get; }

        // The element members the newer callers read through this interface (the content is an element).

        /// <summary>
        /// Gets the state of the content's element (normal, deleting, ...).
        /// </summary>
        ElementState State { get; }

        /// <summary>
        /// Gets the definition the content belongs to.
        /// </summary>
        Definition Definition { get; }

        /// <summary>
        /// Gets the recruiter of the transactions that change the content.
        /// </summary>
        ITransactionRecruiter TransactionRecruiter { get; }

        /// <summary>
        /// Gets the value of the specified symbol in an unsafe manner -- that is, not taking into account user facing symbols
        /// or other promoted scenarios.
        /// </summary>
        /// <typeparam name="T">The datatype of the specified symbol.</typeparam>
        /// <param name="symbol">The symbol to get the value for.</param>
        /// <param name="value">The value for the symbol if found.</param>
        /// <returns>True if a value was found, otherwise false.</returns>
        bool TryGetValueUnsafe<T>(DynamicPropertySymbol symbol, out T value);

        /// <summary>
        /// Gets the value of the specified symbol in a safe manner -- that is, taking into account user facing symbols. If the symbol is promoted
        /// and has a user facing symbol the value for that user facing symbol will be returned, else this method behaves identically to TryGetValueUnsafe.
        /// </summary>
        /// <typeparam name="T">The datatype of the specified symbol.</typeparam>
        /// <param name="symbol">The symbol to get the value for.</param>
        /// <param name="value">The value for the symbol if found.</param>
        /// <returns>True if a value was found, otherwise false.</returns>
        bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value);

        /// <summary>
        /// Gets the value of the specified symbol in an unsafe manner -- that is, not taking into account user facing symbols
        /// or other promoted scenarios.
        /// </summary>
        /// <typeparam name="T">The datatype of the specified symbol.</typeparam>
        /// <param name="symbol">The symbol to get the value for.</param>
        T GetValueUnsafe<T>(DynamicPropertySymbol symbol);

        /// <summary>
        /// Gets the value of the specified symbol in a safe manner -- that is, taking into account user facing symbols. If the symbol is promoted
        /// and has a user facing symbol the value for that user facing symbol will be returned, else this method behaves identically to TryGetValueUnsafe.
        /// </summary>
        /// <typeparam name="T">The datatype of the specified symbol.</typeparam>
        /// <param name="symbol">The symbol to get the value for.</param>
        T GetValue<T>(DynamicPropertySymbol<T> symbol);

        /// <summary>
        /// Returns true if the property for the given DynamicPropertySymbol contains a set value.
        /// </summary>
        bool IsValueSet<T>(DynamicPropertySymbol<T> symbol);

        /// <summary>
        /// Returns true if the property for the given DynamicPropertySymbol contains a value that the predicate evaluates as true.
        /// </summary>
        bool CheckValue<T>(DynamicPropertySymbol<T> symbol, Func<T, bool> predicate);

        /// <summary>
        /// Obtains the collection of all of the symbol values for the content. This is unsafe, the returned collection must be explored to determine if
        /// a symbol was promoted because the returned symbol is the left hand symbol and will not be the user facing symbol if any promotions occured.
        /// </summary>
        IEnumerable<KeyValuePair<DynamicPropertySymbol, object>> Values { get; }

        /// <summary>
        /// Gets the identifier for this content.
        /// </summary>
        ContentId Identifier { get; }

        /// <summary>
        /// Gets this content and all of its descendants.
        /// </summary>
        IEnumerable<ISystemModelContent> SelfAndDescendantContent { get; }

        /// <summary>
        /// Gets this content and all its descendants, recursing through descendants that return true from the predicate.
        /// </summary>
        /// <param name="includeDescendants">Predicate from this content to all its descendants to determine whether or not the descendant nodes should be returned.</param>
        IEnumerable<ISystemModelContent> GetSelfAndDescendantContent(Func<ISystemModelContent, bool> includeDescendants);

        /// <summary>
        /// Gets a list of parent contents.
        /// </summary>
        IEnumerable<ISystemModelContent> AncestorContent { get; }

        /// <summary>
        /// Gets a list of contents starting this content and traveling to ancestors 
        /// </summary>
        IEnumerable<ISystemModelContent> SelfAndAncestorContent { get; }

        /// <summary>
        /// Gets the curator.
        /// </summary>
        ICurator Curator { get; }
    }
}
