using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a trait that describes a named set of indices.
    /// </summary>
    [Serializable]
    public sealed class NamedIndicesTrait : IndicesTrait
    {
        #region Fields

        /// <summary>
        /// The known name for buffer invalid samples.
        /// </summary>
        /// <remarks>
        /// The presense of this value indicates that the buffer contains invalid samples.
        /// It is a short-hand to accessing the indices held by the <see cref="NamedIndicesTrait"/>
        /// with name <see cref="NamedIndicesTrait.InvalidSamples"/>.
        /// </remarks>
        public const String InvalidSamples = "Invalid Samples";

        /// <summary>
        /// The known name for buffer join locations.
        /// </summary>
        /// <remarks>
        /// The presense of this value indicates that the buffer contains join locations.
        /// It is a short-hand to accessing the indices held by the <see cref="NamedIndicesTrait"/>
        /// with name <see cref="NamedIndicesTrait.JoinLocations"/>.
        /// </remarks>
        public const String JoinLocations = "Join Locations";

        /// <summary>
        /// The known name for buffer remove locations.
        /// </summary>
        /// <remarks>
        /// The presense of this value indicates that the buffer contains remove locations.
        /// It is a short-hand to accessing the indices held by the <see cref="NamedIndicesTrait"/>
        /// with name <see cref="NamedIndicesTrait.RemoveLocations"/>.
        /// </remarks>
        public const String RemoveLocations = "Remove Locations";

        /// <summary>
        /// The known name for buffer visible indices.
        /// </summary>
        /// <remarks>
        /// The presense of this value indicates that the buffer contains visible indices.
        /// It is a short-hand to accessing the indices held by the <see cref="NamedIndicesTrait"/>
        /// with name <see cref="NamedIndicesTrait.VisibleIndices"/>.
        /// </remarks>
        public const String VisibleIndices = "Visible Indices";

        /// <summary>
        /// All fields are set once in the constructor, and the precomputed hash depends on the name
        /// and index set never changing afterwards.
        /// </summary>
        private readonly String _name;
        private readonly IndexSet _indexSet;
        private readonly String _nominalStructure;
        private readonly Int32 _hash;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes the NamedIndicesTrait class.
        /// </summary>
        /// <param name="scope">The trait scope to contain the named indices trait.</param>
        /// <param name="name">The name of the index set.</param>
        /// <param name="indices">The sample indices.</param>
        public NamedIndicesTrait(TraitScope scope, String name, IEnumerable<Int32> indices)
            : this(
                ValidationExtensions.IsRangeScope(ValidationExtensions.NotEmpty(DalneLix.GuardParam(scope, "scope"))),
                DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(name, "name"))).Value,
                ValidateIndexSet(scope, "indices", indices),
                null)
        {
        }

        /// <summary>
        /// The guarded scope has already been checked by the public constructor or by SliceCore, so
        /// no further scope validation happens here.
        /// </summary>
        private NamedIndicesTrait(Guard<TraitScope> scope, String name, IndexSet indexSet, String nominalStructure)
            : base(scope.Value)
        {
            _name = name;
            _indexSet = indexSet;
            // Slices pass the source's nominal structure through, so a sliced trait keeps the
            // structure string of the trait it came from rather than one rebuilt from its new
            // scope.
            _nominalStructure = nominalStructure ?? base.NominalStructure + ":" + name;

            // The name is hashed case-insensitively to match the case-insensitive name comparison
            // in LocalEquals; a case-sensitive hash would break equal-hash-for-equal-values.
            Int32 nameHashCode = StringComparer.OrdinalIgnoreCase.GetHashCode(_name);
            // Computed once because the name and index set are immutable, so GetLocalHashCode and
            // LocalEquals can use it cheaply.
            _hash = nameHashCode ^ _indexSet.GetHashCode();
        }

        /// <summary>
        /// Initializes the NamedIndicesTrait class.
        /// </summary>
        /// <param name="scope">The trait scope to contain the named indices trait.</param>
        /// <param name="name">The name of the index set.</param>
        /// <param name="indices">The sample indices.</param>
        public NamedIndicesTrait(TraitScope scope, String name, IndexSet indices)
            : this(scope, name, (indices == null) ? null : indices.Values)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of the <see cref="IndexSet"/> that this indices trait represents (e.g. "Invalid Samples").
        /// </summary>
        /// <value>The name of the index set.</value>
        public String Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the index values (zero-based) that represent indices of a set into a buffer.
        /// </summary>
        /// <value>The index values.</value>
        /// <example>
        /// The following example uses SetOperations to slice a buffer that contains a set of samples, making sure not to split the set 
        /// over the slice boundary.
        /// <code source="Examples\SetOperationsExamples.cs" region="SetOperationsExample5" language="cs" title="NamedIndicesTrait_GetIndices"/>
        /// </example>
        public IndexSet IndexSet
        {
            get { return _indexSet; }
        }

        /// <summary>
        /// Gets the index values (zero-based) that represent indices of a set into a buffer.
        /// </summary>
        /// <value>The index values.</value>
        /// <remarks>
        /// <note type="caution">Warning: The <see cref="IndicesTrait.Indices"/> property is deprecated and may be removed in
        /// a future version.  Please use the <see cref="IndexSet"/> property to access indices with set semantics.</note>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use IndexSet to access the index values associated with the buffer.", false)]
        public new IEnumerable<Int32> Indices
        {
            // Exposes the same values as IndexSet, but as a plain sequence without set semantics.
            get { return _indexSet.Values; }
        }

        #endregion

        /// <summary>
        /// Gets a string representation of the nominal structure of the trait, suitable for use in equality comparisons.
        /// </summary>
        internal override String NominalStructure
        {
            get { return _nominalStructure; }
        }

        #region Methods

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override String ToString()
        {
            // Shows only the count of indices, not the indices themselves, so large sets stay
            // short in logs and debugger views.
            String description = "{0} {1}: {2}".FormatWithCurrentCulture(
                Scope, _name, _indexSet.ValueCount);
            return description;
        }

        /// <summary>
        /// Creates the complete set of index values of a given name from a trait set.
        /// </summary>
        /// <param name="traits">The set of traits to search.</param>
        /// <param name="name">The name of the set for which to return indices.</param>
        /// <returns>The indices within the traits.</returns>
        public static IndexSet GetAllSets(TraitSet traits, String name)
        {
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));

            // Only traits of type NamedIndicesTrait are searched; the name match is done in the
            // private overload.
            return GetAllSets(traits.GetTraits<NamedIndicesTrait>(), name);
        }

        /// <summary>
        /// Creates the complete set of index values of a given name from a trait set.
        /// </summary>
        /// <param name="traits">The set of traits to search.</param>
        /// <param name="name">The name of the set for which to return indices.</param>
        /// <returns>The indices within the traits.</returns>
        public static IndexSet GetAllSets(IEnumerable<Trait> traits, String name)
        {
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));

            // OfType skips any trait of another type, so a mixed trait sequence is accepted.
            return GetAllSets(traits.OfType<NamedIndicesTrait>(), name);
        }

        /// <summary>
        /// Creates the complete set of index values of a given name from a trait set.
        /// </summary>
        /// <param name="traits">The traits.</param>
        /// <param name="name">The name of the set for which to return indices.</param>
        /// <returns>The indices within the traits.</returns>
        public static IList<Int32> GetAllIndices(TraitSet traits, String name)
        {
            // The result is the union of every matching set, so duplicate indices across traits
            // appear once.
            return GetAllSets(traits, name).ToList();
        }

        /// <summary>
        /// Creates the complete set of index values of a given name from a trait set.
        /// </summary>
        /// <param name="traits">The traits.</param>
        /// <param name="name">The name of the set for which to return indices.</param>
        /// <returns>The indices within the traits.</returns>
        public static IList<Int32> GetAllIndices(IEnumerable<Trait> traits, String name)
        {
            return GetAllSets(traits, name).ToList();
        }

        #endregion

        private static IndexSet GetAllSets(IEnumerable<NamedIndicesTrait> traits, String name)
        {
            String outerName = name;
            // The name is validated here, after the public overloads have already checked the
            // traits argument, so a null or empty name fails only once the traits check has
            // passed.
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(outerName, "name")));

            // Names match case-insensitively, so "invalid samples" also selects traits named with
            // InvalidSamples.
            IEnumerable<IndexSet> allSets = traits
                .Where(trait => StringComparer.OrdinalIgnoreCase.Equals(outerName, trait.Name))
                .Select(trait => trait.IndexSet);

            // With no matching traits the union is built from an empty sequence, giving an empty
            // set rather than null.
            return IndexSet.Union(allSets);
        }

        #region Equals, GetHashCode and HasSameStructure Support

        /// <overloads>
        /// <summary>
        /// Determines whether the objects have the same value.
        /// </summary>
        /// </overloads>
        /// <summary>
        ///     Overrides the <see cref="M:NationalInstruments.DataInfrastructure.Trait.LocalEquals(NationalInstruments.DataInfrastructure.Trait)" />
        ///     method.
        /// </summary>
        /// <param name="other">
        ///     The object to compare to the current object.
        /// </param>
        /// <returns>
        ///     true if the specified object is equal to the current
        ///     object; otherwise, false.
        /// </returns>
        protected override Boolean LocalEquals(Trait other)
        {
            NamedIndicesTrait comparable = DalneLix.AssertType<NamedIndicesTrait>(other);

            // Names are compared first because the comparison is cheap and most unequal traits
            // differ by name.
            if (!StringComparer.OrdinalIgnoreCase.Equals(_name, comparable._name))
                return false;

            // Unequal cached hashes prove the index sets differ, so the full set comparison runs
            // only when the hashes agree.
            if (!_hash.Equals(comparable._hash))
                return false;

            return _indexSet.Equals(comparable._indexSet);
        }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///     A hash code for the current object.
        /// </returns>
        /// <remarks>
        ///     Overrides the <see cref="M:NationalInstruments.DataInfrastructure.Trait.GetLocalHashCode" />
        ///     method.
        /// </remarks>
        protected override Int32 GetLocalHashCode()
        {
            return _hash;
        }

        /// <summary>
        /// Determines whether the object has the same degree of structure as the other object ignoring value.
        /// </summary>
        /// <remarks>
        /// Overrides the <see cref="Trait.HasSameLocalStructure"/> method.
        /// </remarks>
        protected override Boolean HasSameLocalStructure(Trait other)
        {
            NamedIndicesTrait comparable = DalneLix.AssertType<NamedIndicesTrait>(other);

            // The base decides whether scopes and other shared structure agree; only then does the
            // name decide, and the indices are ignored since structure excludes value.
            if (!base.HasSameLocalStructure(other))
                return false;

            return StringComparer.OrdinalIgnoreCase.Equals(_name, comparable._name);
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Returns a slice of the current source trait.
        /// </summary>
        /// <param name="newScope">The new scope for the results.</param>
        /// <param name="offset">
        /// The index offset that should be subtracted from any indices that are sliced.
        /// </param>
        /// <returns>The sliced trait.</returns>
        protected override Trait SliceCore(TraitScope newScope, Int32 offset)
        {
            // Indices are moved into the new scope's coordinates by subtracting the offset; for
            // example index 12 sliced at offset 10 becomes 2.
            IndexSet shiftedSet = _indexSet.ToScope(newScope, offset);
            // A slice holding none of the indices yields no trait at all rather than an empty
            // named set.
            if (shiftedSet.IsEmpty)
                return null;

            // The private constructor is used so the shifted set and the original nominal
            // structure go in without repeating the public constructor's checks.
            return new NamedIndicesTrait(DalneLix.GuardParam(newScope, "newScope"),
                _name, shiftedSet, _nominalStructure);
        }

        #endregion
    }
}
