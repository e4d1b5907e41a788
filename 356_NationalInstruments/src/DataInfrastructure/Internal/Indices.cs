/*
 * Defines the abstract index set that the nested representations implement, together with the
 * factory methods that build one. The factories and the public InScope and ToScope pass their raw
 * result through FinalizeIndices, which lets FinishedAddingCore swap in a more compact
 * representation and then marks the result finished when its scope has a start index. Add
 * operations are protected and return the resulting set, which may be this instance, a copy or
 * another representation; changes in place happen only on unfinished instances. Equality compares
 * the scope first and then the values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Internal
{
    [Serializable]
    internal abstract partial class Indices : IEquatable<Indices>
    {
        public abstract int ValueCount { get; }

        public abstract int RangeCount { get; }

        public abstract bool Contains(int index);

        protected abstract Indices InScopeCore(TraitScope intersection);

        protected abstract Indices ToScopeCore(TraitScope newScope, int offset);

        public abstract IEnumerator<TraitScope> GetRangesEnumerator();

        protected abstract IEnumerable<int> AsEnumerable();

        public abstract List<int> ToList();

        protected abstract Indices Add(int index);

        protected abstract Indices Add(TraitScope scope);

        protected abstract Indices Add(Indices other);
    }

    internal abstract partial class Indices
    {
        /// <summary>
        /// Empty uses the default scope; All spans BufferScope.
        /// </summary>
        public static readonly Indices Empty = FromScope(default(TraitScope));

        public static readonly Indices All = FromScope(TraitScope.BufferScope);

        public static Indices FromScope(TraitScope scope)
        {
            return new ScopeImpl(scope).FinalizeIndices();
        }

        /// <summary>
        /// Adds each scope in turn, starting from Empty; Add may return a new representation, so
        /// the fold carries the latest result forward.
        /// </summary>
        public static Indices FromScopes(IEnumerable<TraitScope> scopes)
        {
            var emptyIndices = Empty;
            var indices = scopes.Aggregate(emptyIndices, (current, scope) => current.Add(scope));
            return indices.FinalizeIndices();
        }

        public static Indices FromValues(IEnumerable<int> indices, string indicesName = "indices")
        {
            // The IndicesTrait.AllIndicesInScope sequence is recognised by reference and maps to
            // All without being enumerated.
            if (ReferenceEquals(indices, IndicesTrait.AllIndicesInScope))
            {
                return All;
            }

            var index = 0;
            var resultIndices = Empty;
            foreach (var element in indices)
            {
                // A negative value goes to the DalneLix guard along with its position in the
                // sequence.
                if (element < 0)
                {
                    DalneLix.ElementSatisfies(DalneLix.GuardParam(indices, indicesName), index, "Index value cannot be negative.");
                }

                resultIndices = resultIndices.Add(element);
                index++;
            }

            return resultIndices.FinalizeIndices();
        }

        public static Indices FromIndices(IEnumerable<Indices> indices)
        {
            var emptyIndices = Indices.Empty;
            var result = indices.Aggregate(emptyIndices, (current, other) => current.Add(other));
            return result.FinalizeIndices();
        }

        /// <summary>
        /// The list becomes the storage of the result; see CreateFromOrderedValues.
        /// </summary>
        internal static Indices FromOrderedValues(List<int> indices)
        {
            var result = SortedValuesImpl.CreateFromOrderedValues(indices);
            return result.FinalizeIndices();
        }

        internal static Indices FromUniformInterval(int startIndex, int interval, int count)
        {
            var result = PatternImpl.CreateFromUniformInterval(startIndex, interval, count);
            return result.FinalizeIndices();
        }
    }

    internal abstract partial class Indices
    {
        private bool _isFinished;
        private TraitScope _scope;

        public bool IsFinished
        {
            get { return _isFinished; }
        }

        public virtual TraitScope Scope
        {
            get { return _scope; }
            protected set { _scope = value; }
        }

        public Indices InScope(TraitScope intersection)
        {
            return InScopeCore(intersection).FinalizeIndices();
        }

        public Indices ToScope(TraitScope newScope, int offset)
        {
            return ToScopeCore(newScope, offset).FinalizeIndices();
        }

        public IEnumerator<int> GetValuesEnumerator()
        {
            return AsEnumerable().GetEnumerator();
        }

        /// <summary>
        /// FinishedAddingCore may swap in a more compact representation. The result is marked
        /// finished only if its scope has a start index, and later Adds copy a finished set instead
        /// of changing it.
        /// </summary>
        private Indices FinalizeIndices()
        {
            var result = FinishedAddingCore();

            var scope = result.Scope;
            result._isFinished = scope.StartIndex != null;

            return result;
        }

        protected virtual Indices FinishedAddingCore()
        {
            return this;
        }

        protected virtual bool EqualsCore(Indices other)
        {
            return AsEnumerable().SequenceEqual(other.AsEnumerable());
        }

        #region Overrides

        public sealed override string ToString()
        {
            string result;
            if (Scope.IsGlobalScope)
            {
                result = "All";
            }
            else if (Scope.Length == 0)
            {
                result = "Empty";

            }
            else
            {
                result = "Count=" + ValueCount;
            }

            return result;
        }

        public bool Equals(Indices other)
        {
            // Scope is compared first as a cheap filter. GetHashCode uses only Scope, which stays
            // consistent because equal sets have equal scopes.
            return other != null && other.Scope == Scope && EqualsCore(other);
        }

        public sealed override int GetHashCode()
        {
            return Scope.GetHashCode();
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as Indices);
        }

        #endregion Overrides
    }

    internal abstract partial class Indices
    {
        protected Indices()
        {
        }

        /// <summary>
        /// Returns the same list so the method can serve as an Aggregate step.
        /// </summary>
        private static List<int> AppendRangesValues(List<int> valuesList, TraitScope range)
        {
            var value = range.StartIndex.AssertValue();
            var count = range.Length.AssertValue();

            for (var i = 0; i < count; i++)
            {
                valuesList.Add(value + i);
            }

            return valuesList;
        }

        /// <summary>
        /// Shifts a range by offset and cuts off the part that falls below 0; the global scope is
        /// returned unshifted. Returns whether anything remains. Example: start 2, length 5, offset
        /// -4 gives start -2, so the result is 0..2 (length 3) and true; offset -8 gives length 0
        /// and false.
        /// </summary>
        private static bool TryOffsetScope(TraitScope scopeToOffset, int offset, out TraitScope offsetScope)
        {
            if (scopeToOffset.IsGlobalScope)
            {
                offsetScope = scopeToOffset;
                return true;
            }

            var start = scopeToOffset.StartIndex.AssertValue() + offset;
            var length = scopeToOffset.Length.AssertValue();

            if (start < 0)
            {
                length = length + start;
                start = 0;
            }

            offsetScope = new TraitScope(start, Math.Max(0, length));
            return length > 0;
        }
    }
}
