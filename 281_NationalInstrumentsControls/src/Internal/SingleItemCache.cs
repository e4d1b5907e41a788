#pragma warning disable 1591 // Missing XML comment

using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides a way to retain and reuse the results of an operation on a source object
    /// or value.
    /// </summary>
    /// <typeparam name="TSource">The type of object or value upon which to perform an operation.</typeparam>
    /// <typeparam name="TItem">The type of the result of the operation.</typeparam>
    internal sealed class SingleItemCache<TSource, TItem>
    {
        private readonly Func<TSource, TItem> _createItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleItemCache{TSource, TItem}"/> class.
        /// </summary>
        /// <param name="createItem">The operation to perform on a source object or value.</param>
        public SingleItemCache(Func<TSource, TItem> createItem)
        {
            _createItem = createItem;
        }

        /// <summary>
        /// Gets the source object provided to the last invocation on the current value of <see cref="LastItem"/>.
        /// </summary>
        public TSource LastSource { get; private set; }

        /// <summary>
        /// Gets the retained result of the last operation on the value of <see cref="LastSource"/>.
        /// </summary>
        public TItem LastItem { get; private set; }

        /// <summary>
        /// Performs an operation on the provided source object or value if not already done with
        /// the same input.
        /// </summary>
        /// <param name="source">The object or value on which to perform an operation.</param>
        /// <returns>The operation result.</returns>
        public TItem GetItem(TSource source)
        {
            // Compares with the default equality comparer, so value-equal sources count as a hit
            // and two nulls match.
            var isCached = EqualityComparer<TSource>.Default.Equals(source, LastSource);
            // A null result is never treated as cached, so a factory that returns null runs on
            // every call.
            if (LastItem == null || !isCached)
            {
                LastSource = source;
                // Replaces the previous result without disposing it; only one source and result
                // pair is ever kept.
                LastItem = _createItem(LastSource);
            }

            return LastItem;
        }

        /// <summary>
        /// Clears the cached input and result.
        /// </summary>
        public void Reset()
        {
            // After a reset, a default source compares equal, but the null or default result still
            // forces the factory to run.
            LastSource = default(TSource);
            LastItem = default(TItem);
        }
    }
}
