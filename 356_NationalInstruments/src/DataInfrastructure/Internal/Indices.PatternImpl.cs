/*
 * Represents a periodic index set: sections of _count consecutive indices repeat every Interval
 * positions, with _plateauWidth unselected positions between sections, and the whole is clipped to
 * Scope. _trailingOverlap counts the positions of the first section that lie before Scope start,
 * so NormalizedStart is where that first full section would begin, and every section position is
 * derived from it. Sets are built from two ranges (Create) or an evenly spaced series, then grown
 * by Add, which tries the cheap pattern-preserving cases in turn and otherwise falls back to
 * SortedRangesImpl. InScope and ToScope recompute the phase of a clipped or shifted scope and
 * return a plain ScopeImpl when only one section remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal abstract partial class Indices
    {
        private sealed class PatternImpl : Indices
        {
            /// <summary>
            /// Length of the gap between sections (the constructor's plateauGap), not the section
            /// length.
            /// </summary>
            private readonly int _plateauWidth;
            private int _count;
            /// <summary>
            /// Number of first-section positions before Scope start; 0 when the scope starts on a
            /// section boundary.
            /// </summary>
            private int _trailingOverlap;

            private PatternImpl(TraitScope scope, int plateauGap, int count, int trailingOverlap)
            {
                Scope = scope;
                _plateauWidth = plateauGap;
                _count = count;
                _trailingOverlap = trailingOverlap;
            }

            /// <summary>
            /// Builds a two-section pattern from two ranges. Example: left 10..12 and right 20..24
            /// give gap 20-10-3=7, section length max(3,5)=5 and overlap 5-3=2, so sections start
            /// at 8 and 20, and only 10..12 of the first lies in scope 10..24.
            /// </summary>
            public static PatternImpl Create(TraitScope left, TraitScope right)
            {
                // Orders the pair by start so that left is the first section.
                if (right.StartIndex < left.StartIndex)
                {
                    return Create(right, left);
                }

                var scope = TraitScope.Cover(left, right);
                var plateauWidth = left.Length.AssertValue();
                var plateauGap = right.StartIndex.AssertValue() - left.StartIndex.AssertValue() - plateauWidth;
                // The wider range sets the section length: a shorter left range becomes the tail
                // of a section through the overlap, and a shorter right range is the head of the
                // last section, cut off by the scope end.
                var count = Math.Max(plateauWidth, right.Length.AssertValue());
                var trailingOverlap = count - plateauWidth;

                return new PatternImpl(scope, plateauGap, count, trailingOverlap);
            }

            /// <summary>
            /// Example: start 4, interval 3, count 3 give lastIndex 10 and scope 4..10, with
            /// one-index sections and a gap of 2, i.e. 4, 7, 10. Interval 1 is contiguous, so a
            /// plain ScopeImpl is returned instead.
            /// </summary>
            public static Indices CreateFromUniformInterval(int startIndex, int interval, int count)
            {
                // Count is inclusive +1
                var lastIndex = startIndex + (interval * (count - 1));
                var length = lastIndex - startIndex + 1;
                var scope = new TraitScope(startIndex, length);
                if (interval == 1)
                {
                    return new ScopeImpl(scope).AssertType<Indices>();
                }

                return new PatternImpl(scope, interval - 1, 1, 0);
            }

            private int Interval
            {
                get { return _plateauWidth + _count; }
            }

            private int NormalizedStart
            {
                get { return (Scope.StartIndex.AssertValue() - _trailingOverlap); }
            }

            /// <summary>
            /// NormalizedStart plus RangeCount-1 intervals.
            /// </summary>
            private int LastSectionStart
            {
                get { return NormalizedStart + (Interval * (RangeCount - 1)); }
            }

            public override int ValueCount
            {
                get
                {
                    // Full sections, minus the positions cut from the front of the first section
                    // and from the back of the last. For the Create example: 2*5 - 2 - (20+5-1-24)
                    // = 8, matching 10..12 and 20..24.
                    return (RangeCount * _count) - _trailingOverlap - (LastSectionStart + _count - 1 - Scope.EndIndex.AssertValue());
                }
            }

            public override int RangeCount
            {
                // Sections spanned from NormalizedStart to the scope end; for the Create example 1
                // + (15+2)/12 = 2.
                get { return 1 + ((Scope.Length.AssertValue() + _trailingOverlap) / Interval); }
            }

            public override bool Contains(int index)
            {
                if (!Scope.Contains(index))
                {
                    return false;
                }

                var start = NormalizedStart;
                // Offset of index within its section. Example (sections of 5 from 8, interval 12):
                // 15 gives 7, which is in the gap, and 21 gives 1, which is inside a section.
                var sectionIndex = (index - start) % Interval;
                return sectionIndex < _count;
            }

            /// <summary>
            /// Narrows the set to the positions inside intersection. A start that falls in a gap
            /// moves forward to the next section start, and an end that falls in a gap moves back
            /// to the previous section end. The phase of the new start then becomes the new
            /// _trailingOverlap.
            /// </summary>
            protected override Indices InScopeCore(TraitScope intersection)
            {
                if (intersection.IsEmptyScope)
                {
                    return Empty;
                }

                var start = NormalizedStart;
                var intersectionStart = intersection.StartIndex.AssertValue();
                var sectionIndex = (intersectionStart - start) % Interval;
                // Example with sections of 5 and a gap of 7: offset 7 is two steps into the gap,
                // so the start advances 7-2=5 positions to the next section, where the offset is
                // 0.
                if (sectionIndex >= _count)
                {
                    // no match for new start in this section; move it forward
                    intersectionStart += _plateauWidth - (sectionIndex - _count);  // ((sectionIndex - _count) is the number of excess steps into the gap)
                    sectionIndex = 0;
                }

                // Both ends fell in the same gap, so nothing is selected.
                if (intersectionStart > intersection.EndIndex)
                {
                    return Empty;
                }

                var intersectionEnd = intersection.EndIndex.AssertValue();
                var rangeIndex = (intersectionEnd - start) % Interval;
                // Offset 7 moves back 1+(7-5)=3 positions to offset 4, the last index of the
                // section.
                if (rangeIndex >= _count)
                {
                    // no match for new end in this section; move it back
                    var excessSteps = 1 + (rangeIndex - _count);
                    intersectionEnd -= excessSteps;
                }

                var newScope = new TraitScope(intersectionStart, intersectionEnd - intersectionStart + 1);
                // True when the new start and end lie within one section, so the result is
                // contiguous.
                if (sectionIndex + intersectionEnd - intersectionStart < _count)
                {
                    // happens if only the ends are in scope or nothing is in scope; return something simple
                    return new ScopeImpl(newScope).AssertType<Indices>();
                }

                // The offset of the new start into its section becomes the number of section
                // positions before the new scope.
                return new PatternImpl(newScope, _plateauWidth, _count, sectionIndex);
            }

            /// <summary>
            /// Shifts the pattern by offset and clips it to newScope. TryOffsetScope cuts off any
            /// part shifted below 0, and additionalScopeLength is how many positions were cut (0
            /// when nothing went negative). A cut shorter than what remains of the first section
            /// keeps the phase and only grows _trailingOverlap; a longer cut recomputes the phase
            /// at index 0.
            /// </summary>
            protected override Indices ToScopeCore(TraitScope newScope, int offset)
            {
                TraitScope adjustedScope;
                if (!TryOffsetScope(Scope, offset, out adjustedScope) || !newScope.Overlaps(adjustedScope))
                {
                    return Empty;
                }

                Indices adjustedIndices;
                var additionalScopeLength = Scope.Length.AssertValue() - adjustedScope.Length.AssertValue();
                if (additionalScopeLength < _count - _trailingOverlap)
                {
                    adjustedIndices = new PatternImpl(adjustedScope, _plateauWidth, _count, _trailingOverlap + additionalScopeLength);
                }
                else
                {
                    // The shifted NormalizedStart is -(cut + _trailingOverlap); dropping whole
                    // intervals from the cut gives the latest section start at or before 0.
                    // Example: interval 12, section 5, overlap 2, cut 15: 15 % 12 = 3 gives start
                    // -5, and because 5 >= 5 that section ends before 0, so the start moves to 7.
                    var trailingStreak = (additionalScopeLength % Interval);
                    var adjustedOverlapStart = adjustedScope.StartIndex.AssertValue() - _trailingOverlap - trailingStreak;
                    if (adjustedOverlapStart < 0 && -adjustedOverlapStart >= _count)
                    {
                        // no overlap; advance it forward
                        adjustedOverlapStart += Interval;
                    }

                    int adjustedTrailingOverlap;
                    if (adjustedOverlapStart >= 0)
                    {
                        adjustedTrailingOverlap = 0;
                    }
                    else
                    {
                        // The section straddles 0, so the scope starts at 0 and the section
                        // positions below 0 become the overlap.
                        adjustedTrailingOverlap = -adjustedOverlapStart;
                        adjustedOverlapStart = 0;
                    }

                    var adjustedOverlapEnd = adjustedScope.EndIndex.AssertValue();
                    var adjustedLength = adjustedOverlapEnd - adjustedOverlapStart + 1;
                    var adjustedOverlapScope = new TraitScope(adjustedOverlapStart, adjustedLength);
                    adjustedIndices = new PatternImpl(adjustedOverlapScope, _plateauWidth, _count, adjustedTrailingOverlap);
                }

                // Parts outside newScope are trimmed with the same gap logic that InScope uses.
                if (!newScope.Contains(adjustedIndices.Scope))
                {
                    return adjustedIndices.InScopeCore(TraitScope.Intersect(adjustedIndices.Scope, newScope));
                }

                // A scope that fits in the first section (length plus overlap at most one section)
                // is contiguous and becomes a ScopeImpl.
                return adjustedIndices.Scope.Length + ((PatternImpl)adjustedIndices)._trailingOverlap <= _count ? new ScopeImpl(adjustedIndices.Scope) : adjustedIndices;
            }

            /// <summary>
            /// Returns this when index..index+count-1 already lies wholly inside one section,
            /// because adding it changes nothing; null lets the caller try the next strategy.
            /// </summary>
            private Indices AddWithinLastSection(int index, int count = 1)
            {
                if (!Contains(index))
                {
                    return null;
                }

                if (count == 1)
                {
                    return this;
                }

                var lastIndex = index + count - 1;
                var start = NormalizedStart;
                return count <= _count && Contains(lastIndex) && ((index - start) / Interval) == ((lastIndex - start) / Interval) ? this : null;
            }

            /// <summary>
            /// Widens the sections so that an added range starting in or right after the last
            /// section fits. Growing _count and _trailingOverlap by the same amount keeps the first
            /// section's end and the second section's start in place, which is why at most two
            /// sections are allowed. Example on 10..12, 20..24 adding 25: growth 25-20+1-5 = 1,
            /// giving sections of 6 from 7 and from 20, with scope 10..25.
            /// </summary>
            private Indices AddPreceedingSection(int index, int count = 1)
            {
                var lastSectionStart = LastSectionStart;
                if (RangeCount > 2 || index < lastSectionStart)
                {
                    return null;
                }

                // A range starting beyond the index right after the scope would leave a hole.
                if (index > Scope.EndIndex + 1)
                {
                    return null;
                }

                var additionalOverlap = Math.Max(0, index - lastSectionStart + count - _count);
                // TryClone returns this when the set is unfinished, so the change is then made in
                // place; a finished set is copied first.
                var newIndices = TryClone();
                newIndices._count += additionalOverlap;
                newIndices._trailingOverlap += additionalOverlap;
                newIndices._scope = TraitScope.Cover(Scope, new TraitScope(index, count));
                return newIndices;
            }

            /// <summary>
            /// Appends one more section when the last section is complete, the range starts exactly
            /// one interval after it, and the range is no wider than a section. The new section may
            /// be partial, because the scope end marks where it stops.
            /// </summary>
            private Indices AddFollowingSection(int index, int count = 1)
            {
                var lastSectionStart = LastSectionStart;
                // Despite its name, this is the length of the last section inside the scope.
                var lastSectionEnd = Scope.EndIndex.AssertValue() - lastSectionStart + 1;
                if (lastSectionEnd != _count || index != lastSectionStart + Interval || count > _count)
                {
                    return null;
                }

                var indices = TryClone();
                indices.Scope = TraitScope.Cover(Scope, new TraitScope(index, count));
                return indices;
            }

            protected override Indices Add(int index)
            {
                if (Contains(index))
                {
                    return this;
                }

                // Cheap pattern-preserving cases come first; otherwise the pattern is expanded
                // into its ranges and the index is added there.
                return AddPreceedingSection(index) ?? AddFollowingSection(index) ?? new SortedRangesImpl(GetRanges()).Add(index);
            }

            protected override Indices Add(TraitScope scope)
            {
                // A scope covering the whole pattern subsumes it.
                if (scope.Contains(Scope))
                {
                    return new ScopeImpl(scope);
                }

                if (scope.IsEmptyScope)
                {
                    return this;
                }

                var index = scope.StartIndex.AssertValue();
                var count = scope.Length.AssertValue();

                return AddWithinLastSection(index, count) ?? AddPreceedingSection(index, count) ?? AddFollowingSection(index, count) ?? new SortedRangesImpl(GetRanges()).Add(scope);
            }

            protected override Indices Add(Indices other)
            {
                Indices result;
                var otherScopeImpl = other as ScopeImpl;
                var otherPatternImpl = other as PatternImpl;
                if (otherScopeImpl != null)
                {
                    result = Add(otherScopeImpl.Scope);
                }
                else if (otherPatternImpl == null)
                {
                    // For representations other than ScopeImpl and PatternImpl, the other side
                    // computes the union.
                    result = other.Add(this);
                }
                else if (!TryAdd(otherPatternImpl, out result))
                {
                    // if it's not adjacent/overlapping (gap), just add all the ranges, as if this is sorted ranges
                    result = otherPatternImpl.GetRanges().Aggregate((Indices)TryClone(), (current, range) => current.Add(range));
                }

                return result;
            }

            private bool TryAdd(PatternImpl otherPatternImpl, out Indices result)
            {
                result = TryMerge(otherPatternImpl);
                return result != null;
            }

            /// <summary>
            /// Merges two patterns that share the gap and section length and whose sections line
            /// up, when one contains the other, when they overlap, or when one continues the other;
            /// otherwise returns null.
            /// </summary>
            private PatternImpl TryMerge(PatternImpl otherPatternImpl)
            {
                if (_plateauWidth != otherPatternImpl._plateauWidth || _count != otherPatternImpl._count)
                {
                    return null;
                }

                var interval = Interval;
                // Phase of each pattern within an interval. Adding one interval first keeps a
                // negative NormalizedStart (a first section starting before 0) from giving a
                // negative remainder, because C# % keeps the sign of the dividend.
                var modStartNormalized = (NormalizedStart + interval) % interval;
                var modOtherStartNormalized = (otherPatternImpl.NormalizedStart + interval) % interval;
                if (modStartNormalized != modOtherStartNormalized)
                {
                    return null;
                }

                if (Scope.Contains(otherPatternImpl.Scope))
                {
                    return this;
                }

                if (otherPatternImpl.Scope.Contains(Scope))
                {
                    return otherPatternImpl;
                }

                if (!AddFollowingSection(otherPatternImpl))
                {
                    return null;
                }

                var newIndices = TryClone();
                // When the other pattern starts first, its overlap describes the merged first
                // section.
                if (otherPatternImpl.Scope.StartIndex < newIndices.Scope.StartIndex)
                {
                    newIndices._trailingOverlap = otherPatternImpl._trailingOverlap;
                }

                newIndices.Scope = TraitScope.Cover(newIndices.Scope, otherPatternImpl.Scope);
                return newIndices;
            }

            /// <summary>
            /// True when the later-starting pattern overlaps this scope, or when it begins exactly
            /// at the next section start with no overlap after a complete last section.
            /// </summary>
            private bool AddFollowingSection(PatternImpl otherPatternImpl)
            {
                if (otherPatternImpl.Scope.StartIndex < Scope.StartIndex)
                {
                    return otherPatternImpl.AddFollowingSection(this);
                }

                if (Scope.Overlaps(otherPatternImpl.Scope))
                {
                    return true;
                }

                var lastSectionStart = LastSectionStart;
                var nextSectionStart = lastSectionStart + Interval;
                var lastSectionEnd = Scope.EndIndex.AssertValue() - lastSectionStart + 1;
                return lastSectionEnd == _count && otherPatternImpl.Scope.StartIndex == nextSectionStart && otherPatternImpl._trailingOverlap == 0;
            }

            public IEnumerable<TraitScope> GetRanges()
            {
                // Walks RangeCount sections from NormalizedStart, one interval apart. Example:
                // 10..12, 20..24 yields (10,3) and then (20,5).
                var start = NormalizedStart;
                var interval = Interval;
                var sectionCount = RangeCount;
                var lastSectionIndex = sectionCount - 1;
                var index = 0;
                var offset = 0;
                while (index < sectionCount)
                {
                    var sectionStart = start + offset;
                    var sectionCount1 = _count;
                    if (index == 0)
                    {
                        // only trailing portion applies
                        sectionStart += _trailingOverlap;
                        sectionCount1 -= _trailingOverlap;
                    }
                    else if (index == lastSectionIndex)
                    {
                        // only prefix portion applies
                        sectionCount1 = Scope.EndIndex.AssertValue() - sectionStart + 1;
                    }

                    yield return new TraitScope(sectionStart, sectionCount1);
                    index++;
                    offset += interval;
                }
            }

            protected override IEnumerable<int> AsEnumerable()
            {
                return GetRanges().SelectMany(range => Enumerable.Range(range.StartIndex.AssertValue(), range.Length.AssertValue()));
            }

            public override IEnumerator<TraitScope> GetRangesEnumerator()
            {
                return GetRanges().GetEnumerator();
            }

            public override List<int> ToList()
            {
                return GetRanges().Aggregate(new List<int>(ValueCount), AppendRangesValues);
            }

            /// <summary>
            /// Finished sets are copied so they stay unchanged; an unfinished set is returned as is
            /// and edited in place.
            /// </summary>
            private PatternImpl TryClone()
            {
                return IsFinished ? new PatternImpl(Scope, _plateauWidth, _count, _trailingOverlap) : this;
            }
        }
    }
}
