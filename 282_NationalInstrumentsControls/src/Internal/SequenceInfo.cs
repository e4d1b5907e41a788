/*
 * Immutable description of a sequence within one trait scope: its monotonicity, zero value,
 * interval and stride, its join indices narrowed to that scope, and its other traits with the
 * sequence traits filtered out. ShiftToSlice rebuilds the description for a slice buffer, taking
 * join locations and traits from the slice. Split cuts one scope into consecutive pieces at cull
 * locations, and each piece keeps the same sequence values.
 */
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal struct SequenceInfo
    {
        public SequenceInfo(Monotonicity monotonicity, object zeroValue, object interval, int stride, TraitScope scope, IndexSet joinIndices, IEnumerable<Trait> traits)
            : this(monotonicity, zeroValue, interval, stride, scope, joinIndices, traits, false) {}

        private SequenceInfo(Monotonicity monotonicity, object zeroValue, object interval, int stride, TraitScope scope, IndexSet joinIndices, IEnumerable<Trait> traits, bool alreadyFiltered) {
            Monotonicity = monotonicity;
            ZeroValue = zeroValue;
            Interval = interval;
            Stride = stride;
            Scope = scope;
            JoinIndices = joinIndices.InScope(scope);
            // Traits that come from an existing instance are already filtered, so filtering is
            // skipped for them. Otherwise sequence traits are removed but zero value traits are
            // kept.
            NonIntervalNonZeroValueTraits = alreadyFiltered ? traits : BufferExtensions.RemoveSequenceTraits(traits, removeZeroValue: false);
        }

        /// <summary>
        /// Copies every value except the scope. The join indices are narrowed again to the new
        /// scope.
        /// </summary>
        private SequenceInfo(SequenceInfo baseInfo, TraitScope newScope) : this(baseInfo.Monotonicity, baseInfo.ZeroValue, baseInfo.Interval, baseInfo.Stride, newScope, baseInfo.JoinIndices, baseInfo.NonIntervalNonZeroValueTraits, true) {}

        public Monotonicity Monotonicity { get; }
        
        public object ZeroValue { get; }
        
        public object Interval { get; }
        
        public int Stride { get; }
        
        public TraitScope Scope { get; }
        
        public IndexSet JoinIndices { get; }
        
        public IEnumerable<Trait> NonIntervalNonZeroValueTraits { get; }

        /// <summary>
        /// A sequence without an interval counts as empty, whatever its other values are.
        /// </summary>
        public bool IsEmpty => Interval == null;

        public SequenceInfo ShiftToSlice(IBuffer slice) {
            var traits = slice.Traits;
            // The slice gets its own scope starting at 0, while monotonicity, zero value, interval
            // and stride carry over from this instance.
            var scope = new TraitScope(0, slice.Size);
            var joinLocations = NamedIndicesTrait.GetAllSets(traits, "Join Locations");
            return new SequenceInfo(Monotonicity, ZeroValue, Interval, Stride, scope, joinLocations, traits);
        }

        public List<SequenceInfo> Split(ListIndexer<int> cullLocationsIndexer) {
            var slices = new List<SequenceInfo>();
            var current = this;
            var firstInScope = Scope.StartIndex.AssertValue();
            var lastInScope = Scope.EndIndex.AssertValue();

            // The indexer advances with each pass and the loop stops at the first cull index past
            // the scope. For example, with scope 0..9 and cull indices 3 and 7, the loop adds 0..2
            // and then 3..6, leaving 7..9 as the current piece.
            for (var cullIndexAfter = cullLocationsIndexer.SafeCurrent; cullIndexAfter <= lastInScope; cullIndexAfter = cullLocationsIndexer.Next()) {
                // A cull index at or before the current first index doesn't produce an empty
                // piece.
                if (cullIndexAfter > firstInScope) {
                    var beforeSingle = Create.TraitScope(firstInScope, cullIndexAfter - 1);

                    slices.Add(new SequenceInfo(this, beforeSingle));

                    var remainingScope = Create.TraitScope(cullIndexAfter, lastInScope);

                    current = new SequenceInfo(this, remainingScope);
                    firstInScope = cullIndexAfter;
                }
            }

            // The last open piece is always added, so when no cull index falls inside the scope,
            // the result is a single piece equal to this instance.
            slices.Add(current);

            return slices;
        }
    }
}
