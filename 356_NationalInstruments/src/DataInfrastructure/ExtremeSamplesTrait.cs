using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents the trait of extreme samples for a given span in the buffer.
    /// </summary>
    [Serializable]
    [TraitFactory(typeof(DataInfrastructure.Primitives.ExtremeSamplesTraitFactory))]
    public sealed class ExtremeSamplesTrait : DataInfrastructure.Primitives.IndicesTrait
    {
        private readonly DataInfrastructure.Primitives.IndexSet _minimumIndexSet;
        private readonly DataInfrastructure.Primitives.IndexSet _maximumIndexSet;
        private readonly int _hash;

        /// <summary>
        /// Represents an unmodifiable empty <see cref="ExtremeSamplesTrait"/>.
        /// </summary>
        public static readonly ExtremeSamplesTrait Empty =
            new ExtremeSamplesTrait(DataInfrastructure.Primitives.IndexSet.Empty,
            DataInfrastructure.Primitives.IndexSet.Empty,
            new TraitScope(0));

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremeSamplesTrait"/> class.
        /// </summary>
        /// <param name="scope">The scope of the new instance's minimum and maximum indices.</param>
        /// <param name="minimumIndex">The minimum sample's data index.</param>
        /// <param name="maximumIndex">The maximum sample's data index.</param>
        public ExtremeSamplesTrait(TraitScope scope, int minimumIndex, int maximumIndex)
            : this(DataInfrastructure.Primitives.IndexSet.Create(new[] { minimumIndex.GuardParam(nameof(minimumIndex)).IndexInRange(scope).Value }),
                   DataInfrastructure.Primitives.IndexSet.Create(new[] { maximumIndex.GuardParam(nameof(maximumIndex)).IndexInRange(scope).Value }), scope)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremeSamplesTrait"/> class.
        /// </summary>
        /// <param name="minimumIndices">The minimum samples' data indices.</param>
        /// <param name="maximumIndices">The maximum samples' data indices.</param>
        /// <param name="scope">The scope of the new instance's minimum and maximum indices.</param>
        public ExtremeSamplesTrait(TraitScope scope, IEnumerable<int>? minimumIndices,
            IEnumerable<int>? maximumIndices)
            : this(ValidateIndexSet(scope, nameof(minimumIndices), minimumIndices),
            ValidateIndexSet(scope, nameof(maximumIndices), maximumIndices), scope)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremeSamplesTrait"/> class.
        /// </summary>
        /// <param name="minimumIndices">The minimum samples' data indices.</param>
        /// <param name="maximumIndices">The maximum samples' data indices.</param>
        /// <param name="scope">The scope of the new instance's minimum and maximum indices.</param>
        public ExtremeSamplesTrait(TraitScope scope, DataInfrastructure.Primitives.IndexSet minimumIndices
            ,DataInfrastructure.Primitives.IndexSet maximumIndices)
            : this(ValidateIndexSet(scope, nameof(minimumIndices), minimumIndices?.Values),
            ValidateIndexSet(scope, nameof(maximumIndices), maximumIndices?.Values), scope)
        {
        }

        private ExtremeSamplesTrait(DataInfrastructure.Primitives.IndexSet minimumIndices,
            DataInfrastructure.Primitives.IndexSet maximumIndices, TraitScope scope)
            : base(scope)
        {
            _minimumIndexSet = minimumIndices;
            _maximumIndexSet = maximumIndices;
            int minHash = _minimumIndexSet.GetHashCode();
            int maxHash = _maximumIndexSet.GetHashCode();
            // Multiplies minHash by 33 before XOR, so swapping minimum and maximum sets usually
            // changes the hash.
            _hash = ((minHash << 5) + minHash) ^ maxHash;
        }

        /// <summary>
        /// Gets the <see cref="Primitives.IndexSet"/> representing the minimum samples' data indices.
        /// </summary>
        public DataInfrastructure.Primitives.IndexSet MinimumIndexSet
        {
            get { return _minimumIndexSet; }
        }

        /// <summary>
        /// Gets the <see cref="Primitives.IndexSet"/> representing the maximum samples' data indices.
        /// </summary>
        public DataInfrastructure.Primitives.IndexSet MaximumIndexSet
        {
            get { return _maximumIndexSet; }
        }

        /// <summary>
        /// Gets the minimum samples' data indices relative to the associated buffer arrangement.
        /// </summary>
        /// <remarks>
        /// This member is included for binary support only in previous release. Please use
        /// <see cref="MinimumIndexSet"/> for new code.
        /// </remarks>
        [Obsolete("Use MinimumIndexSet to access the indices of the smallest finite samples in the associated buffer.", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<int> MinimumIndices => _minimumIndexSet.Values;

        /// <summary>
        /// Gets the maximum samples' data indices relative to the associated buffer arrangement.
        /// </summary>
        /// <remarks>
        /// This member is included for binary support only in previous release. Please use
        /// <see cref="MaximumIndexSet"/> for new code.
        /// </remarks>
        [Obsolete("Use MaximumIndexSet to access the indices of the largest finite samples in the associated buffer.", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IEnumerable<int> MaximumIndices => _maximumIndexSet.Values;

        /// <summary>
        /// When overridden in a derived class, determines whether the current instance is equal to
        /// another <see cref="Trait" />.
        /// </summary>
        /// <param name="other">A <see cref="Trait" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true </c>if the <paramref name="other" /> is equal to the current instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        protected override bool LocalEquals(Trait other)
        {
            var otherExtremeSamples = other.AssertType<ExtremeSamplesTrait>();
            // The precomputed hash is compared first as a cheap rejection before the full set
            // comparisons.
            return _hash.Equals(otherExtremeSamples._hash)
                && _minimumIndexSet.Equals(otherExtremeSamples._minimumIndexSet)
                && _maximumIndexSet.Equals(otherExtremeSamples._maximumIndexSet);
        }

        /// <summary>
        /// When overridden in a derived class, gets the trait object's hash code.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        protected override int GetLocalHashCode()
        {
            return _hash;
        }

        /// <summary>
        /// When overridden in a derived class, gets a <see cref="Trait"/> resulting from applying
        /// a <paramref name="offset" /> value to the current instance.
        /// </summary>
        /// <param name="newScope">The scope of the new instance after modification.</param>
        /// <param name="offset">The offset to apply to the <see cref="Trait" />.</param>
        /// <returns>Returns a <see cref="Trait" />.</returns>
        protected override Trait? SliceCore(TraitScope newScope, int offset)
        {
            DataInfrastructure.Primitives.IndexSet minimumIndexSet = _minimumIndexSet;
            DataInfrastructure.Primitives.IndexSet maximumIndexSet = _maximumIndexSet;

            // It is possible to split the buffer between those samples if they don't belong together in the new scope.
            // This split can result in either the minimum or maximum traits being empty.
            bool hasValidTraits = TrimToInScope(ref minimumIndexSet, newScope, offset)
                && TrimToInScope(ref maximumIndexSet, newScope, offset);

            // If either set falls wholly outside the new scope the trait is dropped rather than
            // kept half-empty.
            if (!hasValidTraits)
            {
                return null;
            }

            return new ExtremeSamplesTrait(newScope, minimumIndexSet, maximumIndexSet);
        }

        static bool TrimToInScope(ref DataInfrastructure.Primitives.IndexSet indexSet, TraitScope bufferScope, int offset)
        {
            // Indices are shifted by the offset and those outside the scope removed.
            indexSet = indexSet.ToScope(bufferScope, offset);
            return !indexSet.IsEmpty;
        }
    }
}
