using System;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// A transaction as the items recorded in it see it: its information (description, state, purpose, parent) and its
    /// tags, which can be added to (written new: 309's and 259's batch rules read both of an item's transaction).
    /// </summary>
    public interface ITaggedTransactionInfo : ITransactionInfo, ITagCollectionOwner
    {
    }

    /// <summary>
    /// An owner of transaction tags (a transaction, or the context its rules run in).
    /// </summary>
    public interface ITagCollectionOwner
    {
        /// <summary>Adds a tag; tags of the same name are kept side by side.</summary>
        /// <param name="tag">The tag.</param>
        void AddTag(ITag tag);

        /// <summary>Gets whether a tag of the given name is attached.</summary>
        /// <param name="tagName">The name.</param>
        /// <returns>Whether it is.</returns>
        bool HasTag(string tagName);

        /// <summary>Gets whether a tag of the given type is attached.</summary>
        /// <param name="tagType">The type.</param>
        /// <returns>Whether it is.</returns>
        bool HasTag(Type tagType);
    }
}

// In the source model's namespace, which the callers import (351's in-place element structure rule, 259's, 279's and 341's
// view models read a transaction's tags so).
namespace NationalInstruments.SourceModel
{
    using NationalInstruments.Restricted.SourceModel;

    /// <summary>
    /// Reads the tags of a tag collection owner.
    /// </summary>
    public static class TagCollectionOwnerExtensions
    {
        /// <summary>
        /// Gets the owner's tags of a type, in the order they were added (the owners of tags are transactions, whose
        /// <see cref="ITransactionInfo.Tags"/> hold them; any other owner has none to read).
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="owner">The owner.</param>
        /// <returns>The tags.</returns>
        public static System.Collections.Generic.IEnumerable<T> GetTag<T>(this ITagCollectionOwner owner)
        {
            var tags = (owner as ITransactionInfo)?.Tags;
            return tags == null ? System.Linq.Enumerable.Empty<T>() : System.Linq.Enumerable.OfType<T>(tags);
        }

        /// <summary>
        /// Gets a transaction's tags of a type (as <see cref="GetTag{T}(ITagCollectionOwner)"/>; the form for an item's transaction,
        /// which is both a transaction and a tag owner, so that callers that also import the design layer's form for
        /// <see cref="ITransactionInfo"/> find one).
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The tags.</returns>
        public static System.Collections.Generic.IEnumerable<T> GetTag<T>(this ITaggedTransactionInfo transaction)
        {
            return GetTag<T>((ITagCollectionOwner)transaction);
        }

        /// <summary>
        /// Gets an open transaction's tags of a type (as <see cref="GetTag{T}(ITagCollectionOwner)"/>; for the same reason: 341's
        /// view models read the active composite transaction's tags).
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The tags.</returns>
        public static System.Collections.Generic.IEnumerable<T> GetTag<T>(this IActiveTransaction transaction)
        {
            return GetTag<T>((ITagCollectionOwner)transaction);
        }
    }
}
