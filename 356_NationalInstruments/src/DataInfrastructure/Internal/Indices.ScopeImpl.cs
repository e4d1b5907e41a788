/*
 * Represents a single contiguous run of indices, which is the Scope itself. An added index or
 * range that touches or overlaps the run keeps the result contiguous; otherwise the result becomes
 * a two-section PatternImpl. Only Add(int) on an unfinished instance grows it in place.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.DataInfrastructure.Internal
{
    internal abstract partial class Indices
    {
        private sealed class ScopeImpl : Indices
        {
            public ScopeImpl(TraitScope scope)
            {
                Scope = scope;
            }

            public override int ValueCount
            {
                get { return Scope.Length.GetValueOrDefault(); }
            }

            public override int RangeCount
            {
                get { return Scope.Length == 0 ? 0 : 1; }
            }

            public override bool Contains(int index)
            {
                return Scope.Contains(index);
            }

            protected override Indices InScopeCore(TraitScope intersection)
            {
                return new ScopeImpl(intersection);
            }

            protected override Indices ToScopeCore(TraitScope newScope, int offset)
            {
                TraitScope adjustedScope;
                TryOffsetScope(Scope, offset, out adjustedScope);

                var intersection = TraitScope.Intersect(adjustedScope, newScope);
                return intersection.IsEmptyScope ? Empty : new ScopeImpl(intersection);
            }

            protected override Indices Add(int index)
            {
                var indexScope = new TraitScope(index);

                if (Scope.IsEmptyScope)
                {
                    return new ScopeImpl(indexScope);
                }

                if (Scope.Contains(index))
                {
                    return this;
                }

                // The cover length equals Length+1 only when the index is adjacent. Example: 5..9
                // plus 10 covers 5..10 (length 6), so the run grows; 5..9 plus 12 covers 5..12
                // (length 8), which gives a pattern with sections 5..9 and 12.
                var section = Scope.Length.HasValue ? Scope.Length.Value + 1 : (int?)null;
                var coverage = TraitScope.Cover(Scope, indexScope);
                if (coverage.Length != section)
                {
                    // Create orders the two by start, so an index before the scope works as well:
                    // 5..9 plus 3 gives sections of 5 with 4 positions of overlap.
                    return PatternImpl.Create(Scope, indexScope);
                }

                if (IsFinished)
                {
                    return new ScopeImpl(coverage);
                }

                Scope = coverage;
                return this;
            }

            protected override Indices Add(TraitScope scope)
            {
                if (scope.IsEmptyScope || Scope.Contains(scope))
                {
                    return this;
                }

                if (Scope.IsEmptyScope || scope.Contains(Scope))
                {
                    return new ScopeImpl(scope);
                }

                var coverage = TraitScope.Cover(Scope, scope);
                // A cover no longer than the summed lengths means the ranges overlap or touch, so
                // one scope holds exactly their union.
                var section = Scope.Length + scope.Length;
                if (coverage.Length <= section)
                {
                    return new ScopeImpl(coverage);
                }

                return PatternImpl.Create(Scope, scope);
            }

            protected override Indices Add(Indices other)
            {
                var otherScopeImpl = other as ScopeImpl;
                return otherScopeImpl == null ? other.Add(this) : Add(otherScopeImpl.Scope);
            }

            protected override bool EqualsCore(Indices other)
            {
                // Base Equals has already matched Scope, so two ScopeImpls with equal scopes are
                // equal.
                return other is ScopeImpl || base.EqualsCore(other);
            }

            protected override IEnumerable<int> AsEnumerable()
            {
                // A missing start enumerates from 0.
                var start = Scope.StartIndex ?? 0;
                var count = ValueCount;
                for (var i = 0; i < count; i++)
                {
                    yield return start + i;
                }
            }

            public override IEnumerator<TraitScope> GetRangesEnumerator()
            {
                if (!Scope.IsEmptyScope)
                {
                    yield return Scope;
                }
            }

            public override List<int> ToList()
            {
                return AppendRangesValues(new List<int>(ValueCount), Scope);
            }
        }
    }
}
