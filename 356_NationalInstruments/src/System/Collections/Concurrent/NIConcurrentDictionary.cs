/*
 * Derives from ConcurrentDictionary without adding members, exposing only its parameterless and
 * comparer-taking constructors, so all behavior is the base dictionary's.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace System.Collections.Concurrent
{
    [SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance", Justification = "This wrapper was added to minimize diffs  in product code.")]
    internal class NIConcurrentDictionary<TKey, TValue> : ConcurrentDictionary<TKey, TValue>
    {
        public NIConcurrentDictionary() : base()
        {}

        public NIConcurrentDictionary(IEqualityComparer<TKey> comparer) : base(comparer)
        { }
    }
}
