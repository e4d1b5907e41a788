/*
 * Stores indices as an ascending list of single values, for sets made of many short runs. The
 * CalculatedScopeImpl cache here holds the number of contiguous runs, exposed as RangeCount, and
 * the scope spans from the first value to the last. Add inserts by binary search, into the
 * instance itself when unfinished and into a copy otherwise; range and set adds make one copy and
 * insert each value into it. Finishing turns a gap-free list into a ScopeImpl.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal abstract partial class Indices
    {
        private sealed class SortedValuesImpl : CalculatedScopeImpl
        {
            /// <summary>
            /// Kept sorted; the binary searches in Contains, InScopeCore and Add rely on that.
            /// </summary>
            private readonly List<int> _indexValues;

            private SortedValuesImpl(List<int> indexValues, TraitScope scope)
                : base(scope)
            {
                _indexValues = indexValues;
            }

            public SortedValuesImpl(TraitScope scope)
                : this(InitValues(scope), scope)
            {
            }

            /// <summary>
            /// Takes the caller's list as storage without copying it and reads its first and last
            /// elements, so the list needs at least one value and must be ascending.
            /// </summary>
            public static SortedValuesImpl CreateFromOrderedValues(List<int> indexValues)
            {
                var first = indexValues[0];
                var last = indexValues[indexValues.Count - 1];
                var count = last - first + 1;
                var scope = new TraitScope(first, count);

                return new SortedValuesImpl(indexValues, scope);
            }

            private static List<int> InitValues(TraitScope scope)
            {
                // Reserves one slot past the scope length.
                var capacity = scope.Length.AssertValue() + 1;
                var indexValues = new List<int>(capacity);
                return AppendRangesValues(indexValues, scope);
            }

            public override int ValueCount
            {
                get { return _indexValues.Count; }
            }

            public override int RangeCount
            {
                // Number of contiguous runs, through the cached CalculateCount.
                get { return CalculatedCount; }
            }

            public override bool Contains(int index)
            {
                var valueIndex = _indexValues.BinarySearch(index);
                return valueIndex >= 0;
            }

            protected override IEnumerable<int> AsEnumerable()
            {
                return _indexValues;
            }

            public override IEnumerator<TraitScope> GetRangesEnumerator()
            {
                return GetRanges().GetEnumerator();
            }

            private IEnumerable<TraitScope> GetRanges()
            {
                // A run continues while each value is one past the previous. Example: 3,4,5,8,9
                // yields (3,3) and then (8,2); the first value matches start plus 0, which opens
                // the first run.
                var count = 0;
                var start = _indexValues[0];
                foreach (var index in _indexValues)
                {
                    if (index == start + count)
                    {
                        count++; // continue the section
                    }
                    else
                    {
                        yield return new TraitScope(start, count);  // transition to the next section
                        start = index;
                        count = 1;
                    }
                }

                yield return new TraitScope(start, count);
            }

            public override List<int> ToList()
            {
                return new List<int>(_indexValues);
            }

            protected override Indices InScopeCore(TraitScope intersection)
            {
                // minIndex becomes the first position whose value is at least the start, and
                // maxIndex the last position whose value is at most the end. If no value lies in
                // between, count is 0 and the result is Empty.
                var minIndex = _indexValues.BinarySearch(intersection.StartIndex.AssertValue());
                if (minIndex < 0)
                {
                    minIndex = ~minIndex;
                }

                var maxIndex = _indexValues.BinarySearch(intersection.EndIndex.AssertValue());
                if (maxIndex < 0)
                {
                    maxIndex = ~maxIndex - 1;
                }

                var count = maxIndex - minIndex + 1;
                var resultValues = new List<int>(count);

                for (var i = minIndex; i <= maxIndex; i++)
                {
                    resultValues.Add(_indexValues[i]);
                }

                // A default scope is left to be computed lazily from the values.
                return resultValues.Count == 0 ? Empty : new SortedValuesImpl(resultValues, default(TraitScope));
            }

            protected override Indices ToScopeCore(TraitScope newScope, int offset)
            {
                var resultValues = new List<int>(_indexValues.Count);
                foreach (var index in _indexValues)
                {
                    var offsetValue = index + offset;
                    if (newScope.Contains(offsetValue))
                    {
                        resultValues.Add(offsetValue);
                    }
                }

                return resultValues.Count == 0 ? Empty : new SortedValuesImpl(resultValues, default(TraitScope));
            }

            private SortedValuesImpl TryClone()
            {
                return IsFinished ? new SortedValuesImpl(new List<int>(_indexValues), RawScope) : this;
            }

            protected override Indices Add(int index)
            {
                // A hit gives a non-negative search result, whose complement is negative and means
                // the value is already present; a miss gives the insertion point.
                var indexOfValue = ~_indexValues.BinarySearch(index);
                if (indexOfValue < 0)
                {
                    return this;
                }

                var sortedValuesImpl = TryClone();
                sortedValuesImpl.ResetCalculatedCount();

                // Only an insert at either end moves the first or last value, so only then is the
                // cached scope cleared; the run count is cleared on every insert.
                if (indexOfValue == 0 || indexOfValue == sortedValuesImpl.ValueCount)
                {
                    sortedValuesImpl.ResetCalculatedScope();
                }

                sortedValuesImpl._indexValues.Insert(indexOfValue, index);
                return sortedValuesImpl;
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

                // The copy is new and unfinished, so each Add(i) below inserts into it in place
                // and its return value can be ignored.
                var sortedValuesImpl = TryClone();
                var start = scope.StartIndex.AssertValue();
                var end = scope.EndIndex.AssertValue();

                for (var i = start; i <= end; i++)
                {
                    sortedValuesImpl.Add(i);
                }

                return sortedValuesImpl;
            }

            protected override Indices Add(Indices other)
            {
                if (other is ScopeImpl && other.Scope.Contains(Scope))
                {
                    return other;
                }

                var sortedValuesImpl = TryClone();

                foreach (var index in other.AsEnumerable())
                {
                    sortedValuesImpl.Add(index);
                }
                return sortedValuesImpl;
            }

            protected override Indices FinishedAddingCore()
            {
                // Distinct sorted values that fill their whole scope are contiguous, so a single
                // range is enough.
                if (Scope.Length == _indexValues.Count)
                {
                    return new ScopeImpl(Scope);
                }

                return base.FinishedAddingCore();
            }

            protected override int CalculateCount()
            {
                return GetRanges().Count();
            }

            protected override TraitScope CalculateScope()
            {
                // FirstOrDefault and LastOrDefault return 0 on an empty list.
                var firstValue = new TraitScope(_indexValues.FirstOrDefault());
                var endValue = new TraitScope(_indexValues.LastOrDefault());

                return TraitScope.Cover(firstValue, endValue);
            }
        }
    }
}
