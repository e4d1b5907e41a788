/*
 * Represents indices as an ordered list of ranges, with the value count and covering scope
 * computed lazily by CalculatedScopeImpl. Lookups use a binary search that returns the range at or
 * before a probe. Adds merge a new range into its neighbours, chaining through any ranges it
 * bridges, or insert it in order, and then reset the cached count and scope. Finishing turns one
 * range into a ScopeImpl, two into a PatternImpl, and many short ranges into SortedValuesImpl;
 * finished instances are copied before any change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal abstract partial class Indices
    {
        private sealed class SortedRangesImpl : CalculatedScopeImpl
        {
            /// <summary>
            /// Ascending ranges; adds merge touching or overlapping neighbours and insert the rest
            /// in order.
            /// </summary>
            private readonly List<TraitScope> _scopes;

            private SortedRangesImpl(List<TraitScope> scopes, TraitScope scope)
                : base(scope)
            {
                _scopes = scopes;
            }

            public SortedRangesImpl(IEnumerable<TraitScope> scopes)
                : this(new List<TraitScope>(scopes), default(TraitScope))
            {
            }

            protected override int CalculateCount()
            {
                return _scopes.Sum(s => s.Length) ?? 0;
            }

            /// <summary>
            /// Reads the first and last ranges, so the list needs at least one; the scope spans
            /// from the first range's start to the last range's end.
            /// </summary>
            protected override TraitScope CalculateScope()
            {
                var firstScope = _scopes[0];
                var lastScope = _scopes[_scopes.Count - 1];
                var start = firstScope.StartIndex.AssertValue();
                var length = lastScope.EndIndex.AssertValue() - start + 1;
                return new TraitScope(start, length);
            }

            public override int ValueCount
            {
                get { return CalculatedCount; }
            }

            public override int RangeCount
            {
                get { return _scopes.Count; }
            }

            public override bool Contains(int index)
            {
                if (!Scope.Contains(index))
                {
                    return false;
                }

                var indexScope = new TraitScope(index);
                // The search returns the nearest range at or before the probe, and the index
                // counts only if that range reaches it.
                var indexOfContainingScope = BinarySearch(indexScope);
                return _scopes[indexOfContainingScope].Contains(index);
            }

            protected override bool EqualsCore(Indices other)
            {
                var otherAsSortedRanges = other as SortedRangesImpl;
                return otherAsSortedRanges == null ? base.EqualsCore(other) : _scopes.SequenceEqual(otherAsSortedRanges._scopes);
            }

            public override IEnumerator<TraitScope> GetRangesEnumerator()
            {
                return _scopes.GetEnumerator();
            }

            protected override IEnumerable<int> AsEnumerable()
            {
                foreach (var scope in _scopes)
                {
                    var start = scope.StartIndex.AssertValue();
                    var count = scope.Length.AssertValue();
                    for (var i = 0; i < count; i++)
                    {
                        yield return start + i;
                    }
                }
            }

            public override List<int> ToList()
            {
                // Uses the cached count when it has been computed; a stale -1 loses to RangeCount,
                // which serves as a smaller starting capacity.
                var count = Math.Max(RawCalculatedCount, RangeCount);
                var result = new List<int>(count);

                foreach (var scope in _scopes)
                {
                    AppendRangesValues(result, scope);
                }

                return result;
            }

            /// <summary>
            /// Collapses empty and single-range results to Empty or ScopeImpl, so a
            /// SortedRangesImpl built here holds at least two ranges.
            /// </summary>
            private static Indices Create(List<TraitScope> scopes)
            {
                if (scopes.Count == 0)
                {
                    return Empty;
                }

                if (scopes.Count == 1)
                {
                    return new ScopeImpl(scopes[0]);
                }

                return new SortedRangesImpl(scopes, default(TraitScope));
            }

            protected override Indices InScopeCore(TraitScope intersection)
            {
                // Starts at the range at or before the intersection start (0 if there is none) and
                // ends at the range at or before its end. The ranges in between are clipped, and
                // empty clips are dropped.
                var minIndex = Math.Max(0, BinarySearch(intersection));
                var maxIndex = BinarySearch(new TraitScope(intersection.EndIndex.AssertValue()));
                var resultCount = maxIndex - minIndex + 1;

                var resultScopes = new List<TraitScope>(resultCount);
                for (var i = minIndex; i <= maxIndex; i++)
                {
                    var scope = _scopes[i];
                    var intersectionScope = TraitScope.Intersect(intersection, scope);
                    if (!intersectionScope.IsEmptyScope)
                    {
                        resultScopes.Add(intersectionScope);
                    }
                }

                return Create(resultScopes);
            }

            protected override Indices ToScopeCore(TraitScope newScope, int offset)
            {
                // Each range is shifted, with any part below 0 cut off, and then clipped to
                // newScope; ranges shifted wholly below 0 are dropped.
                var resultScopes = new List<TraitScope>(_scopes.Count);
                foreach (var oldRange in _scopes)
                {
                    TraitScope adjustedScope;
                    if (TryOffsetScope(oldRange, offset, out adjustedScope))
                    {
                        var offsetIntersection = TraitScope.Intersect(newScope, adjustedScope);
                        if (!offsetIntersection.IsEmptyScope)
                        {
                            resultScopes.Add(offsetIntersection);
                        }
                    }
                }

                return Create(resultScopes);
            }

            private SortedRangesImpl TryClone()
            {
                return IsFinished ? new SortedRangesImpl(new List<TraitScope>(_scopes), RawScope) : this;
            }

            // Try to merge the include scope with the range, to the left or right.  If the merge
            // also joins the next range, remove the range from the list.  If not, replace it with the merge.
            private bool TryMergeWithAdjacentScopes(TraitScope includeScope, int index)
            {
                if (index < 0 || index >= _scopes.Count)
                {
                    return false;
                }

                var scope = _scopes[index];
                var merged = TraitScope.Cover(scope, includeScope);
                var mergeSize = merged.Length;
                var expectedMergeSize = scope.Length + includeScope.Length;
                // A cover longer than the summed lengths means a gap remains. Example:
                // [0..2],[4..6],[8..9] with 3 at slot 0: 0..3 fits (4 <= 4), then 0..6 joins 4..6
                // (7 <= 7), and 0..9 fails (10 > 9), so slot 1 becomes 0..6 and slot 0 is removed.
                if (mergeSize > expectedMergeSize)
                {
                    return false;
                }

                // When the merge also reaches the next range, that slot takes the combined range
                // and this slot is dropped, so the bridged ranges become one.
                if (TryMergeWithAdjacentScopes(merged, index + 1))
                {
                    _scopes.RemoveAt(index);
                }
                else
                {
                    _scopes[index] = merged;
                }

                ResetCalculatedCount();
                ResetCalculatedScope();
                return true;
            }

            // Try to merge the include scope with any adjacent scopes.  If that fails, try
            // to insert the new scope to the right.
            private Indices TryAddScope(TraitScope includeScope, int index)
            {
                // index is the range at or before the new one (-1 if none), so these try its left
                // and right neighbours; -1 fails the bounds check and falls through to index 0.
                if (TryMergeWithAdjacentScopes(includeScope, index) || TryMergeWithAdjacentScopes(includeScope, index + 1))
                {
                    return this;
                }

                // Checked only when the range count is a multiple of 1000. If ranges exceed two
                // thirds of the values (under 1.5 values per range), the set switches to
                // SortedValuesImpl.
                if (RangeCount % 1000 == 0)    // this is a guard against poor performance in some cases
                {
                    if (RangeCount * 3 > ValueCount * 2)
                    {
                        return new SortedValuesImpl(includeScope).Add(this);
                    }
                }

                // Inserting right after the left neighbour keeps the list ordered.
                _scopes.Insert(1 + index, includeScope);
                ResetCalculatedCount();
                ResetCalculatedScope();
                return this;
            }

            protected override Indices Add(int index)
            {
                var indexScope = new TraitScope(index);
                var scopeContainingIndex = BinarySearch(indexScope);
                // -1 means the index precedes every range.
                if (scopeContainingIndex >= 0)
                {
                    var scopeBeforeIndex = _scopes[scopeContainingIndex];
                    if (scopeBeforeIndex.Contains(index))
                    {
                        return this;
                    }
                }

                // Copies a finished instance; an unfinished one is changed in place.
                var sortedRangesImpl = TryClone();
                return sortedRangesImpl.TryAddScope(indexScope, scopeContainingIndex);
            }

            protected override Indices Add(TraitScope scope)
            {
                if (scope.Contains(Scope))
                {
                    return new ScopeImpl(scope);
                }

                if (scope.IsEmptyScope)
                {
                    return this;
                }

                var scopeBeforeScope = BinarySearch(scope);
                if (scopeBeforeScope >= 0)
                {
                    var containingScope = _scopes[scopeBeforeScope];
                    if (containingScope.Contains(scope))
                    {
                        return this;
                    }
                }

                var sortedRangesImpl = TryClone();
                return sortedRangesImpl.TryAddScope(scope, scopeBeforeScope);
            }

            protected override Indices Add(Indices other)
            {
                Indices result;
                var otherScopeImpl = other as ScopeImpl;
                var otherPatternImpl = other as PatternImpl;
                var otherSortedRangesImpl = other as SortedRangesImpl;
                if (otherScopeImpl != null)
                {
                    result = Add(otherScopeImpl.Scope);
                }
                else if (otherPatternImpl != null || otherSortedRangesImpl != null)
                {
                    // Adds each range of the other pattern or range list to a copy. Each Add may
                    // return a different representation, so result is reassigned every time.
                    var scopes = otherPatternImpl != null ? otherPatternImpl.GetRanges() : (IEnumerable<TraitScope>)otherSortedRangesImpl._scopes;
                    result = TryClone();
                    foreach (var scope in scopes)
                    {
                        result = result.Add(scope);
                    }
                }
                else
                {
                    // Other representations, such as SortedValuesImpl, compute the union
                    // themselves.
                    result = other.Add(this);
                }

                return result;
            }

            protected override Indices FinishedAddingCore()
            {
                if (_scopes.Count == 1)
                {
                    return new ScopeImpl(_scopes[0]);
                }

                // Two ranges form exactly a two-section pattern.
                if (_scopes.Count == 2)
                {
                    return PatternImpl.Create(_scopes[0], _scopes[1]);
                }

                // This is a guard to address a performance issue with many small ranges
                if (RangeCount > 3 && RangeCount * 2 > ValueCount)
                {
                    return new SortedValuesImpl(default(TraitScope)).Add(this);
                }

                return this;
            }

            private int BinarySearch(TraitScope scope)
            {
                var index = _scopes.BinarySearch(scope, TraitScopeComparer.Instance);
                // On a miss, List.BinarySearch returns the complement of the insertion point;
                // subtracting one gives the range just before it, or -1 when the probe sorts
                // first. Example: insertion point 3 gives 2.
                return index < 0 ? ~index - 1 : index;
            }

            private sealed class TraitScopeComparer : IComparer<TraitScope>
            {
                private TraitScopeComparer()
                {
                }

                public int Compare(TraitScope x, TraitScope y)
                {
                    return x.CompareTo(y);
                }

                public static readonly TraitScopeComparer Instance = new TraitScopeComparer();
            }
        }
    }
}
